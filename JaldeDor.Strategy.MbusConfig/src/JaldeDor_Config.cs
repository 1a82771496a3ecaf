/*
 * Adapts frmConfg to IConfig: GetPanel builds the form and returns its two panels, and GetConfig
 * reads the result from that form, so GetPanel must run first.
 */
using System.Windows.Forms;


namespace JaldeDor
{
    public class JaldeDor_Config : IConfig
    {
        frmConfg frm;
        #region ICOnfig 成员

        public byte[] GetConfig()
        {
            return frm.Config();
        }

        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            frm = new frmConfg(InitConfig,parameter);
            Panel[] pnls = new Panel[2];
			pnls[0]=frm.ConfigPanel;
			pnls[1]=frm.ConfigPanelEx;
            return pnls;
        }

        #endregion
    }
}
