/*
 * Builds a form from initial config bytes, hands out its three panels for editing, then reads the
 * resulting config bytes back from that same form.
 */
using System.Windows.Forms;

//配置文件接口。
//使用，JaldeDor.Strategy.TTIoTLinksConfig
namespace JaldeDor
{
    public class TorbeNix_Main_StrategyConfig : IConfig
    {
        /// <summary>
        /// Both methods share this form, so GetPanel must run before GetConfig.
        /// </summary>
        frmConfg frm;
        public byte[] GetConfig()
        {
            return frm.Config();
        }
        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            frm = new frmConfg(InitConfig, parameter);
            Panel[] p = new[] {frm.ConfigPanel, frm.ConfigPanelEx1, frm.ConfigPanelEx2};
            return p;
        }

    }
}
