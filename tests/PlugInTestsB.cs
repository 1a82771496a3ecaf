using System.Text;
using System.Windows.Forms;
using JaldeDor;
using Xunit;
using static JaldeDor.Tests.PlugIns.PlugInHost;

namespace JaldeDor.Tests.PlugInsB
{
    public class PlugInTestsB
    {
        static ConfigParameter Param()
        {
            // Only IODataNames is set. T2's description "c-2" is shown as "c=2".
            return new ConfigParameter { IODataNames = new[] { "T1;I;0;comment;R;R;0;0", "T2;F;0;c-2;R;R;0;0" } };
        }

        static string Text(Panel[] panels, string name)
        {
            // Matches a control of any type by name.
            return Find<Control>(panels, name).Text;
        }

        /// <summary>Opens on empty, takes the edits, then reopens on the saved bytes.</summary>
        static Panel[] RoundTrip(string name, string[] tags, System.Action<Panel[]> edit, out byte[] bytes)
        {
            // Takes the full plug-in name, unlike PlugInTestsA.Load.
            IConfig cfg = Load(name);
            Panel[] panels = cfg.GetPanel(null, Param());
            Assert.Equal(tags, System.Array.ConvertAll(panels, p => (string)p.Tag));
            edit(panels);
            // Every plug-in here must have an upload list, and T2 is the entry checked.
            Find<CheckedListBox>(panels, "lstSysIO").SetItemChecked(1, true);
            bytes = cfg.GetConfig();
            Assert.NotNull(bytes);
            // The saved entry puts T2's type letter F before its name.
            Assert.Contains("FT2", Encoding.UTF8.GetString(bytes));

            IConfig again = Load(name);
            Panel[] back = again.GetPanel(bytes, Param());
            CheckedListBox io = Find<CheckedListBox>(back, "lstSysIO");
            // Only the checked entry comes back checked, and the '-' in its description is shown
            // as '='.
            Assert.False(io.GetItemChecked(0));
            Assert.True(io.GetItemChecked(1));
            Assert.Equal("T2(c=2)", io.Items[1]);
            Assert.Equal(bytes, again.GetConfig());
            return back;
        }

        static void AddSubDevice(Panel[] panels)
        {
            ListBox sub = Find<ListBox>(panels, "lstSubDevice");
            // The fourth '-' field is left empty. Selecting the entry lets txtIODeviceName fill
            // it.
            sub.Items.Add("p1-d1-s1-");
            sub.SelectedIndex = 0;
            Find<TextBox>(panels, "txtIODeviceName").Text = "PLC";
        }

        [Fact]
        public void HwIoTDAConfigRoundTripsCloudFieldsSubDevicesAndUploadList()
        {
            byte[] bytes;
            Panel[] back = RoundTrip("JaldeDor.Strategy.HwIoTDAConfig", new[] { "云配置", "子设备", "IO配置" }, p =>
            {
                Find<TextBox>(p, "txtDeviceID").Text = "dev1";
                Find<TextBox>(p, "txtServiceID").Text = "Svc";
                Find<TextBox>(p, "txtPort").Text = "8883";
                Find<ComboBox>(p, "cmbConnType").SelectedIndex = 2;
                Find<ComboBox>(p, "cmbIoTDAEmailSize").SelectedIndex = 4;
                Find<TextBox>(p, "txtIoTDAEvent").Text = "ev";
                Find<CheckBox>(p, "chkForceEthernet").Checked = true;
                // Set to false so the round trip proves an unchecked box is kept.
                Find<CheckBox>(p, "chkSystemReset").Checked = false;
                AddSubDevice(p);
            }, out bytes);
            // The block opens with the 6-byte ASCII magic "YFHWDA".
            Assert.Equal("YFHWDA", Encoding.ASCII.GetString(bytes, 0, 6));
            Assert.Equal("dev1", Text(back, "txtDeviceID"));
            Assert.Equal("Svc", Text(back, "txtServiceID"));
            Assert.Equal("8883", Text(back, "txtPort"));
            Assert.Equal(2, Find<ComboBox>(back, "cmbConnType").SelectedIndex);
            Assert.Equal(4, Find<ComboBox>(back, "cmbIoTDAEmailSize").SelectedIndex);
            Assert.Equal("ev", Text(back, "txtIoTDAEvent"));
            Assert.True(Find<CheckBox>(back, "chkForceEthernet").Checked);
            Assert.False(Find<CheckBox>(back, "chkSystemReset").Checked);
            // The device name typed after selection becomes the last field of the entry.
            Assert.Equal("p1-d1-s1-PLC", Find<ListBox>(back, "lstSubDevice").Items[0]);
            Assert.Equal("PLC", Text(back, "txtIODeviceName"));
        }

        [Fact]
        public void TJEMSConfigRoundTripsServerFieldsAndUploadList()
        {
            byte[] bytes;
            Panel[] back = RoundTrip("JaldeDor.Strategy.TJEMSConfig", new[] { "服务器配置", "IO配置" }, p =>
            {
                Find<TextBox>(p, "txtHostName").Text = "ems.example";
                Find<TextBox>(p, "txtProjectID").Text = "P9";
                Find<TextBox>(p, "txtCollectID").Text = "C7";
                Find<TextBox>(p, "txtAESSecret").Text = "k123";
                Find<TextBox>(p, "txtAESIV").Text = "iv45";
                Find<TextBox>(p, "txtAlgorithm").Text = "2";
                Find<TextBox>(p, "txtHeartTime").Text = "45";
                Find<TextBox>(p, "txtResumeTime").Text = "600";
                Find<CheckBox>(p, "chkHourUpload").Checked = true;
            }, out bytes);
            // The block opens with the ASCII magic "TJEMS".
            Assert.Equal("TJEMS", Encoding.ASCII.GetString(bytes, 0, 5));
            Assert.Equal("ems.example", Text(back, "txtHostName"));
            Assert.Equal("P9", Text(back, "txtProjectID"));
            Assert.Equal("C7", Text(back, "txtCollectID"));
            Assert.Equal("k123", Text(back, "txtAESSecret"));
            Assert.Equal("iv45", Text(back, "txtAESIV"));
            Assert.Equal("2", Text(back, "txtAlgorithm"));
            Assert.Equal("45", Text(back, "txtHeartTime"));
            Assert.Equal("600", Text(back, "txtResumeTime"));
            Assert.True(Find<CheckBox>(back, "chkHourUpload").Checked);
        }

        [Fact]
        public void TTIoTLinksConfigRoundTripsCloudFieldsSubDevicesAndUploadList()
        {
            byte[] bytes;
            Panel[] back = RoundTrip("JaldeDor.Strategy.TTIoTLinksConfig", new[] { "云配置", "子设备", "IO配置" }, p =>
            {
                Find<TextBox>(p, "txtHostName").Text = "links.example";
                Find<TextBox>(p, "txtProductId").Text = "pid";
                Find<TextBox>(p, "txtDeviceId").Text = "did";
                Find<TextBox>(p, "txtUserName").Text = "u";
                Find<TextBox>(p, "txtPassword").Text = "pw";
                Find<TextBox>(p, "txtScanTime").Text = "15";
                Find<TextBox>(p, "txtIoTScrEmailSize").Text = "25";
                Find<TextBox>(p, "txtIoTObjEmail").Text = "a@b";
                Find<CheckBox>(p, "chkChangeUpload").Checked = true;
                AddSubDevice(p);
            }, out bytes);
            // The block opens with the ASCII magic "YFIoT".
            Assert.Equal("YFIoT", Encoding.ASCII.GetString(bytes, 0, 5));
            Assert.Equal("links.example", Text(back, "txtHostName"));
            Assert.Equal("pid", Text(back, "txtProductId"));
            Assert.Equal("did", Text(back, "txtDeviceId"));
            Assert.Equal("u", Text(back, "txtUserName"));
            Assert.Equal("pw", Text(back, "txtPassword"));
            Assert.Equal("15", Text(back, "txtScanTime"));
            Assert.Equal("25", Text(back, "txtIoTScrEmailSize"));
            Assert.Equal("a@b", Text(back, "txtIoTObjEmail"));
            Assert.True(Find<CheckBox>(back, "chkChangeUpload").Checked);
            Assert.Equal("p1-d1-s1-PLC", Find<ListBox>(back, "lstSubDevice").Items[0]);
        }
    }
}
