/*
 * Wraps frmConfg as an IConfig: GetPanel creates the form from initial bytes and returns its
 * panel, and GetConfig reads bytes back.
 */
using System.Windows.Forms;

namespace JaldeDor.QCP.TCPConfig
{
    public class JaldeDor_QCP_TCPConfig : IConfig
    {
        private frmConfg frm;

        /// <summary>
        /// Requires an earlier GetPanel call, which creates frm.
        /// </summary>
        public byte[] GetConfig()
        {
            return frm.Config();
        }

        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            frm = new frmConfg(InitConfig, parameter);
            Panel[] panels = new Panel[1];
            panels[0] = frm.ConfigPanel;
            return panels;
        }
    }
}
