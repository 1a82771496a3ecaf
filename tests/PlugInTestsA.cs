using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using JaldeDor;
using Xunit;
using static JaldeDor.Tests.PlugIns.PlugInHost;

namespace JaldeDor.Tests.PlugInsA
{
    public class PlugInTestsA
    {
        static IConfig Load(string name)
        {
            // Builds "JaldeDor.Strategy.<name>Config" from the short name.
            return JaldeDor.Tests.PlugIns.PlugInHost.Load("JaldeDor.Strategy." + name + "Config");
        }

        static ConfigParameter Param()
        {
            // Only IODataNames is set. T2's description "c-2" contains a dash, which the upload
            // lists must keep apart from their alias separator.
            return new ConfigParameter { IODataNames = new[] { "T1;I;0;comment;R;R;0;0", "T2;F;0;c-2;R;R;0;0" } };
        }

        /// <summary>Opens on empty, applies the edits, saves, reopens on the saved bytes and checks they save the same.</summary>
        static Panel[] RoundTrip(string name, string[] tags, Action<Panel[]> edit, out byte[] bytes)
        {
            // Panels are not put in a shown form here, unlike PlugInHost.Open.
            IConfig cfg = Load(name);
            Panel[] panels = cfg.GetPanel(null, Param());
            // Tab titles come from the panel Tags, in the order GetPanel returns them.
            Assert.Equal(tags, panels.Select(p => (string)p.Tag).ToArray());
            edit(panels);
            bytes = cfg.GetConfig();
            Assert.NotNull(bytes);
            // A fresh instance reloads the bytes, so nothing carries over from the first one.
            IConfig again = Load(name);
            Panel[] back = again.GetPanel(bytes, Param());
            // The reloaded instance must save exactly what the first one saved.
            Assert.Equal(bytes, again.GetConfig());
            return back;
        }

        [Fact]
        public void ExpressionConfigKeepsItsExpressionsAndItsEditorOpens()
        {
            byte[] bytes;
            Panel[] back = RoundTrip("Expression", new[] { "表达式配置" }, p =>
            {
                ListBox l = Find<ListBox>(p, "lstIOExpressions");
                l.Items.Add("{T1}={T2}*2");
                l.Items.Add("{T2}>=3");
            }, out bytes);
            // The expression block opens with the ASCII magic "Lock".
            Assert.Equal("Lock", Encoding.ASCII.GetString(bytes, 0, 4));
            Assert.Equal(new object[] { "{T1}={T2}*2", "{T2}>=3" }, Find<ListBox>(back, "lstIOExpressions").Items.Cast<object>().ToArray());

            // The editor's image list comes from its resx.
            Type t = Load("Expression").GetType().Assembly.GetType("JaldeDor.frmExpression");
            using (Form f = (Form)Activator.CreateInstance(t, "{T1}+1", new[] { "T1", "T2" }, true))
                Assert.Equal("{T1}+1", t.GetProperty("Value").GetValue(f));
        }

        [Fact]
        public void MbusConfigKeepsGrabTypeTimesOffsetAndAddresses()
        {
            byte[] bytes;
            Panel[] back = RoundTrip("Mbus", new[] { "采集配置", "地址配置" }, p =>
            {
                // txtTime2 keeps its default "08:00", which must survive the round trip untouched.
                Assert.Equal("08:00", Find<TextBox>(p, "txtTime2").Text);
                Find<ComboBox>(p, "cmbGrabType").SelectedIndex = 0;
                Find<TextBox>(p, "txtTime1").Text = "06:30";
                Find<TextBox>(p, "txtTime3").Text = "23:59";
                Find<TextBox>(p, "txtAddrOffset").Text = "5";
                Find<ListBox>(p, "lstAddr").Items.AddRange(new object[] { "12345678", "87654321" });
            }, out bytes);
            Assert.Equal(0, Find<ComboBox>(back, "cmbGrabType").SelectedIndex);
            Assert.Equal(new[] { "06:30", "08:00", "23:59", "5" }, new[] { "txtTime1", "txtTime2", "txtTime3", "txtAddrOffset" }.Select(n => Find<TextBox>(back, n).Text).ToArray());
            Assert.Equal(new object[] { "12345678", "87654321" }, Find<ListBox>(back, "lstAddr").Items.Cast<object>().ToArray());
        }

        [Fact]
        public void AliIoTConfigKeepsUploadPicksWithAliasAndSubDevices()
        {
            byte[] bytes;
            Panel[] back = RoundTrip("AliIoT", new[] { "云配置", "子设备", "IO配置", "路由" }, p =>
            {
                Find<TextBox>(p, "txtProductKey").Text = "pk1";
                Find<TextBox>(p, "txtDeviceName").Text = "gw";
                Find<TextBox>(p, "txtHostName").Text = "pk1.iot-as-mqtt.cn-beijing.aliyuncs.com";
                CheckedListBox io = Find<CheckedListBox>(p, "lstSysIO");
                // The alias follows the last '-'. The description's dash is shown as '='.
                io.Items[1] = "T2(c=2)-Temp";
                io.SetItemChecked(1, true);
                Find<ListBox>(p, "lstSubDevice").Items.Add("p1-d1-s1-PLC");
            }, out bytes);
            // The saved entry puts T2's type letter F before the name, then the alias.
            Assert.Contains("FT2-Temp", Encoding.UTF8.GetString(bytes));
            Assert.Equal("pk1.iot-as-mqtt.cn-beijing.aliyuncs.com", Find<TextBox>(back, "txtHostName").Text);
            CheckedListBox backIO = Find<CheckedListBox>(back, "lstSysIO");
            Assert.Equal("T2(c=2)-Temp", backIO.Items[1]);
            Assert.Equal(new[] { 1 }, backIO.CheckedIndices.Cast<int>().ToArray());
            Assert.Equal(new object[] { "p1-d1-s1-PLC" }, Find<ListBox>(back, "lstSubDevice").Items.Cast<object>().ToArray());
            // txtIODeviceName shows the last '-' field of the sub-device entry.
            Assert.Equal("PLC", Find<TextBox>(back, "txtIODeviceName").Text);
        }

        [Fact]
        public void IOIConfigKeepsItsTableAndPortAndSavesAgainAfterReload()
        {
            IConfig cfg = Load("IOI");
            Panel[] p = cfg.GetPanel(null, Param());
            Assert.Equal(new[] { "IO配置", "端口配置" }, p.Select(x => (string)x.Tag).ToArray());
            // The second entry has only a name and a type.
            Find<ListBox>(p, "lstIOName").Items.AddRange(new object[] { "T1;I;0;comment;R;R;0;0", "B1;B" });
            Find<TextBox>(p, "txtDeviceAddr").Text = "7";
            Find<TextBox>(p, "txtPortConfig").Text = "9600,N,8,1";
            byte[] bytes = cfg.GetConfig();
            Assert.Equal("IOI", Encoding.ASCII.GetString(bytes, 0, 3));

            // XmlData.SetItem hands back names that its GetItem reads again.
            Type xml = cfg.GetType().Assembly.GetType("JaldeDor.XmlData");
            object data = Activator.CreateInstance(xml);
            xml.GetMethod("SetItem").Invoke(data, new object[] { bytes });
            Type ioi = cfg.GetType().Assembly.GetType("JaldeDor.IOIConfig");
            object fresh = Activator.CreateInstance(ioi);
            ioi.GetField("DeviceAddr").SetValue(fresh, (byte)7);
            ioi.GetField("PortConfig").SetValue(fresh, "9600,N,8,1");
            Assert.Equal(bytes, (byte[])xml.GetMethod("GetItem").Invoke(data, new[] { fresh }));

            IConfig again = Load("IOI");
            Panel[] back = again.GetPanel(bytes, Param());
            // After reload the B1 entry comes first, and T1 keeps only its name and type.
            Assert.Equal(new object[] { "B1;B", "T1;I" }, Find<ListBox>(back, "lstIOName").Items.Cast<object>().ToArray());
            Assert.Equal("7", Find<TextBox>(back, "txtDeviceAddr").Text);
            Assert.Equal("9600,N,8,1", Find<TextBox>(back, "txtPortConfig").Text);
            // The reordered, trimmed list must still save the same bytes.
            Assert.Equal(bytes, again.GetConfig());
        }

        [Fact]
        public void TinyAliIoTConfigKeepsSavedHostEsModeRouteAndUploadPicks()
        {
            byte[] bytes;
            Panel[] back = RoundTrip("TinyAliIoT", new[] { "服务器配置", "IO配置" }, p =>
            {
                Find<TextBox>(p, "txtProductKey").Text = "pk1";
                Find<TextBox>(p, "txtHostName").Text = "pk1.iot-as-mqtt.cn-beijing.aliyuncs.com";
                Find<RadioButton>(p, "rbES2").Checked = true;
                Find<ComboBox>(p, "cmbTopicRoute").SelectedIndex = 1;
                Find<CheckedListBox>(p, "lstSysIO").SetItemChecked(1, true);
            }, out bytes);
            Assert.Equal("pk1.iot-as-mqtt.cn-beijing.aliyuncs.com", Find<TextBox>(back, "txtHostName").Text);
            Assert.True(Find<RadioButton>(back, "rbES2").Checked);
            Assert.Equal(1, Find<ComboBox>(back, "cmbTopicRoute").SelectedIndex);
            Assert.Equal(new[] { 1 }, Find<CheckedListBox>(back, "lstSysIO").CheckedIndices.Cast<int>().ToArray());
        }

        [Fact]
        public void TinyTxIoTConfigKeepsTheSavedHost()
        {
            byte[] bytes;
            Panel[] back = RoundTrip("TinyTxIoT", new[] { "服务器配置", "IO配置" }, p =>
            {
                Find<TextBox>(p, "txtProductID").Text = "P1";
                // A typed host overrides the one built from the product ID.
                Find<TextBox>(p, "txtHostName").Text = "p1.example.local";
            }, out bytes);
            Assert.Equal("p1.example.local", Find<TextBox>(back, "txtHostName").Text);
        }

        [Fact]
        public void MqttConfigKeepsItsFieldsAndAnUploadListLongerThan255Bytes()
        {
            // 30 entries of 33 or 34 characters each, so the checked upload list is far past 255
            // bytes.
            string[] names = Enumerable.Range(0, 30).Select(i => "Device:Temperature" + i + ";F;0;c;R;R;0;0").ToArray();
            IConfig cfg = Load("Mqtt");
            Panel[] p = cfg.GetPanel(null, new ConfigParameter { IODataNames = names });
            Assert.Equal(new[] { "服务器配置", "IO配置" }, p.Select(x => (string)x.Tag).ToArray());
            string[] boxes = { "txtHostName", "txtUserName", "txtPassword", "txtDeviceName", "txtTopic" };
            foreach (string b in boxes)
                Find<TextBox>(p, b).Text = b + "值";
            Find<CheckBox>(p, "chkAll").Checked = true;
            byte[] bytes = cfg.GetConfig();
            // At least 600 bytes, which a one-byte length could not hold.
            Assert.True(bytes.Length > 30 * 20);

            IConfig again = Load("Mqtt");
            Panel[] back = again.GetPanel(bytes, new ConfigParameter { IODataNames = names });
            Assert.Equal(boxes.Select(b => b + "值").ToArray(), boxes.Select(b => Find<TextBox>(back, b).Text).ToArray());
            CheckedListBox io = Find<CheckedListBox>(back, "lstSysIO");
            // Every entry comes back checked.
            Assert.Equal(io.Items.Count, io.CheckedItems.Count);
            Assert.Equal(bytes, again.GetConfig());
        }

        /// <summary>Empty lists save and reload to the same bytes; a block with another magic opens as empty.</summary>
        [Theory]
        [InlineData("Expression")]
        [InlineData("Mbus")]
        [InlineData("AliIoT")]
        [InlineData("IOI")]
        [InlineData("TinyAliIoT")]
        [InlineData("Mqtt")]
        public void EmptyConfigRoundTripsAndWrongMagicOpensEmpty(string name)
        {
            IConfig cfg = Load(name);
            // The same instance is reopened each time, so GetPanel must drop earlier state.
            cfg.GetPanel(null, Param());
            byte[] empty = cfg.GetConfig();
            cfg.GetPanel(empty, Param());
            Assert.Equal(empty, cfg.GetConfig());
            // 32 zero bytes carry none of the ASCII magics these plug-ins check, so the block
            // opens as empty.
            cfg.GetPanel(new byte[32], Param());
            Assert.Equal(empty, cfg.GetConfig());
        }
    }
}
