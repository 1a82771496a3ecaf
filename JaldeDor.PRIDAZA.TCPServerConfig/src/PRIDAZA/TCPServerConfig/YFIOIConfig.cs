/*
 * Adapts frmConfg to the IConfig interface. GetPanel creates the form and hands out its panel, so
 * it must run before GetConfig, which reads from that form.
 */
using System.Windows.Forms;
using JaldeDor.IOIClient.LoRaConfig;

namespace JaldeDor.PRIDAZA.TCPServerConfig
{
    public class YFIOIConfig:IConfig
    {

        frmConfg frm;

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
