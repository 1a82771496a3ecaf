/*
 * Adapts frmConfg to IConfig: GetPanel builds the form and returns its two panels, and GetConfig
 * later reads the bytes from that same form.
 */
using System.Windows.Forms;

namespace JaldeDor
{
    public class TorbeNix_Main_StrategyConfig : IConfig
    {
        frmConfg frm;
        /// <summary>
        /// Needs a prior GetPanel call, otherwise frm is null and this throws.
        /// </summary>
        public byte[] GetConfig()
        {
            return frm.Config();
        }

        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            frm = new frmConfg(InitConfig, parameter);
            Panel[] rt = new Panel[2];
            rt[0] = frm.ConfigPanel;
            rt[1] = frm.ConfigPanelEx1;
            return rt;
        }
    }
}
