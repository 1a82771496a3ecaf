/*
 * GetPanel builds a frmConfg form from the initial config bytes and returns three of its panels,
 * and GetConfig later reads the bytes back from that same form.
 */
using System.Windows.Forms;

namespace JaldeDor
{
    public class TorbeNix_Main_StrategyConfig : IConfig
    {
        private frmConfg frm = null;
        
        public byte[] GetConfig()
        {
            // frm stays null until GetPanel runs, so calling this first throws
            // NullReferenceException.
            return frm.Config();
        }

        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            frm = new frmConfg(InitConfig, parameter);
            return new System.Windows.Forms.Panel[] { 
                this.frm.ConfigPanel,
                this.frm.ConfigPanelEx1,
                this.frm.ConfigPanelEx2};
        }
        
    }
}
