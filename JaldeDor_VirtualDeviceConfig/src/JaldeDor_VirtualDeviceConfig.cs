/*
 * Builds one configuration panel from stored bytes and packs the panel's values back into bytes.
 * GetPanel must run first: it decodes the stored UTF-8 "name|id" text and creates the form that
 * GetConfig later reads.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace JaldeDor
{
    public class JaldeDor_VirtualDeviceConfig : IConfig
    {
        private frmConfg frm;
        private string strValueName = "";
        public byte[] GetConfig()
        {
            strValueName = frm.lblValueName.Text+"|"+frm.txtID.Text;
            byte[] btSourece = System.Text.Encoding.UTF8.GetBytes(strValueName);
            byte[] bt = new byte[128];
            // Keeps at most 128 bytes, so longer text can be cut mid-character, while shorter text
            // leaves zero padding.
            Array.Copy(btSourece, bt, btSourece.Length < bt.Length ? btSourece.Length : bt.Length);
            return bt;
        }
        /// <summary>
        /// 获取界面
        /// </summary>
        /// <param name="InitConfig">初始化配置信息</param>
        /// <returns>配置界面</returns>
        public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            if (InitConfig != null)
            {
                strValueName = System.Text.Encoding.UTF8.GetString(InitConfig);
            }
            else
            {
                // Default in the same "name|id" shape that the form splits.
                strValueName = "none|XXXX-YYYY-ZZZZ";
            }
            frm = new frmConfg(strValueName,parameter);
            Panel[] pl = new Panel[1];
            pl[0] = frm.ConfigPanel;
            return pl;
        }
    }
}
