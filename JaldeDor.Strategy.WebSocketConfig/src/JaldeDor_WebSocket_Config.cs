using System.Windows.Forms;
using JaldeDor;

namespace JaldeDor
{
    public class JaldeDor_WebSocket_Config : IConfig
    {
        frmConfg frm;

        /// <summary>
        /// Call this only after GetPanel, since frm is created there.
        /// </summary>
        public byte[] GetConfig()
        {
            return frm.Config();
        }

        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            // Each call builds a new form, and GetConfig reads from the most recent one.
            frm = new frmConfg(InitConfig, parameter);
            return new Panel[] { frm.ConfigPanel };
        }
    }
}
