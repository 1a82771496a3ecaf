/*
 * Adapts frmConfg to IConfig: GetPanel builds the form from the initial bytes and returns its four
 * panels, and GetConfig reads bytes from that same form, so GetPanel must run first.
 */
using JaldeDor;
using System.Windows.Forms;


namespace JaldeDor
{
    public class TorbeNix_Main_StrategyConfig : IConfig
    {
        private frmConfg frm;
        public byte[] GetConfig()
        {
            return frm.Config();
        }
        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            frm = new frmConfg(InitConfig, parameter);
            return new Panel[4] { frm.ConfigPanel, frm.ConfigPanelEx1, frm.ConfigPanelEx2, frm.ConfigPanelEx3 };
        }
    }
}
