/*
 * Exposes a config form through IConfig, handing out its two panels and later its bytes.
 */
namespace JaldeDor
{
    using System.Windows.Forms;

    public class TorbeNix_Main_StrategyConfig : IConfig
    {
        private frmConfg frm;

        /// <summary>
        /// Needs GetPanel first; until then frm is null.
        /// </summary>
        public byte[] GetConfig()
        {
            return this.frm.Config();
        }

        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            this.frm = new frmConfg(InitConfig, parameter);
            return new Panel[] { this.frm.ConfigPanel, this.frm.ConfigPanelEx2 };
        }
    }
}
