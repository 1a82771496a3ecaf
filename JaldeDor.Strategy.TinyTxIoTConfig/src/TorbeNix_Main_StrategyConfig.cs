/*
 * Wraps a frmConfg form behind IConfig, giving its two panels to the caller and reading its bytes
 * back.
 */
using System.Windows.Forms;

namespace JaldeDor
{
    public class TorbeNix_Main_StrategyConfig : IConfig
    {
        frmConfg frm;

        #region IConfig 成员

        /// <summary>
        /// GetPanel must run first, because frm is set only there.
        /// </summary>
        public byte[] GetConfig()
        {
            return frm.Config();
        }

        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            frm = new frmConfg(InitConfig, parameter);

            return new Panel[] { frm.ConfigPanel, frm.ConfigPanelEx2 };
        }

        #endregion
    }
}
