/*
 * Adapts the frmConfg form to IConfig by exposing its panel and returning its configuration bytes.
 */
using System.Windows.Forms;

using JaldeDor;
namespace JaldeDor
{
    public class JaldeDor_Config : IConfig
    {
        frmConfg frm = null;

        #region IConfig 成员

        public byte[] GetConfig()
        {
            // GetPanel must be called first, because it creates frm.
            return frm.Config();
        }

        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            frm = new frmConfg(InitConfig, parameter);
            Panel[] pals = new Panel[] { frm.ConfigPanel };
            return pals;
        }
        #endregion
    }
}
