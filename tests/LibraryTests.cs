extern alias YFLink;
extern alias YFALY;
extern alias YFTXIoT;
using System.IO;
using System.Text.RegularExpressions;
using JaldeDor;
using Xunit;

namespace JaldeDor.Tests.Library
{
    public class LibraryTests
    {
        [Fact]
        public void FireFrameListsEveryDetectorWithCommasBetween()
        {
            string s = FireControlFrame.CreateInfo("C1", FireControlFrame.InfoType.Fault, new[] {
                new FireControlFrame.Detector("d1", 2, "x"), new FireControlFrame.Detector("d2", 1, "y") });
            // InfoType.Fault prints as type:2. Keys are unquoted, the time carries milliseconds,
            // and detectors are comma-separated with none after the last.
            Assert.Matches(new Regex("^\\{code:\"C1\",type:2,time:\"\\d{4}-\\d\\d-\\d\\d \\d\\d:\\d\\d:\\d\\d\\.\\d{3}\",data:\\[" +
                "\\{detectorid:\"d1\",status:2,desc:\"x\"\\},\\{detectorid:\"d2\",status:1,desc:\"y\"\\}\\]\\}$"), s);
            // Null detectors give an empty string, not a frame.
            Assert.Equal("", FireControlFrame.CreateInfo("C1", FireControlFrame.InfoType.Fire, null));
        }

        [Fact]
        public void YFLinkRecordDumpsAndParsesBack()
        {
            var c = new YFLink::JaldeDor.DeviceConfig { sHostName = "h.local", iPort = 1883, sProjectId = "p", sProductId = "q",
                sDeviceId = "设备", sDeviceKey = "k", iConnType = 3, iScanTime = 30, sNtpServer = "ntp", UploadIO = new[] { "IT1", "BT2" }, iChangeUpload = 1 };
            // Dump's output fed back to the constructor must give the same fields, including the
            // non-ASCII device id.
            var b = new YFLink::JaldeDor.DeviceConfig(c.Dump());
            Assert.True(b.IsConfigOK);
            // iChangeUpload comes back as a byte.
            Assert.Equal(new object[] { "h.local", 1883, "设备", 30, "ntp", (byte)1 }, new object[] { b.sHostName, b.iPort, b.sDeviceId, b.iScanTime, b.sNtpServer, b.iChangeUpload });
            Assert.Equal(new[] { "IT1", "BT2" }, b.UploadIO);
            // A record dumped by the YFALY config is not accepted by YFLink's parser.
            Assert.False(new YFLink::JaldeDor.DeviceConfig(new YFALY::JaldeDor.DeviceConfig().Dump()).IsConfigOK);
        }

        [Fact]
        public void MqttRecordDumpsAndParsesBack()
        {
            var c = new YFALY::JaldeDor.DeviceConfig { sHostName = "m.local", iPort = 8883, sUserName = "u", sPassword = "p", sClientId = "cid",
                sPubTopic = "/up", sSubTopic = "/down", iScanTime = 5, sNtpServer = "ntp", UploadIO = new[] { "FT1" }, MqttEmailSize = 2 };
            var b = new YFALY::JaldeDor.DeviceConfig(c.Dump());
            Assert.True(b.IsConfigOK);
            // MqttEmailSize comes back as a byte.
            Assert.Equal(new object[] { "m.local", 8883, "u", "p", "cid", "/up", "/down", 5, (byte)2 },
                new object[] { b.sHostName, b.iPort, b.sUserName, b.sPassword, b.sClientId, b.sPubTopic, b.sSubTopic, b.iScanTime, b.MqttEmailSize });
            Assert.Equal(new[] { "FT1" }, b.UploadIO);
        }

        [Fact]
        public void TencentRecordDumpsAndParsesBack()
        {
            var c = new YFTXIoT::JaldeDor.DeviceConfig { sHostName = "t.local", iPort = 1883, sProductID = "P1", sDeviceName = "D1", sDeviceSecret = "S",
                iScanTime = 10, sNtpServer = "ntp", UploadIO = new[] { "IT1" }, SubDevice = new[] { "a-b-c" }, iTopicRoute = 2, TopicRoute = new[] { "r1", "r2" } };
            var b = new YFTXIoT::JaldeDor.DeviceConfig(c.Dump());
            Assert.True(b.IsConfigOK);
            // iTopicRoute comes back as a byte, and the route and sub-device lists keep their
            // order.
            Assert.Equal(new object[] { "t.local", "P1", "D1", "S", 10, (byte)2 }, new object[] { b.sHostName, b.sProductID, b.sDeviceName, b.sDeviceSecret, b.iScanTime, b.iTopicRoute });
            Assert.Equal(new[] { "a-b-c" }, b.SubDevice);
            Assert.Equal(new[] { "r1", "r2" }, b.TopicRoute);
        }

        [Fact]
        public void ModbusRtuRecordDumpsAndParsesBack()
        {
            var c = new MoubusRtuConfig { Addr = 3, PortAddr2 = 2, PortConfig2 = "9600,N,8,1", ByteOrder = 1, IOList = new[] { "T1", "T2" } };
            var b = new MoubusRtuConfig(c.Dump());
            Assert.True(b.IsConfigOK);
            // Addr, PortAddr2 and ByteOrder come back as bytes.
            Assert.Equal(new object[] { (byte)3, (byte)2, "9600,N,8,1", (byte)1 }, new object[] { b.Addr, b.PortAddr2, b.PortConfig2, b.ByteOrder });
            Assert.Equal(new[] { "T1", "T2" }, b.IOList);
        }

        [Fact]
        public void WrtmConfigSavesAndLoadsXml()
        {
            // The temp path is fixed, so each run overwrites the file.
            string f = Path.Combine(Path.GetTempPath(), "wrtm_test.xml");
            new WrtmConfig {
                wrtmitems = new[] { new WrtmConfig.WrtmItem { Name = "GSM", CommType = "AT", Explain = "模块" } },
                portitems = new[] { new WrtmConfig.PortItem { Name = "COM1", SerialBps = "115200", PowerPin = "12" } } }.SaveToXml(f);
            var b = WrtmConfig.LoadFromXml(f);
            // The non-ASCII Explain must survive the XML round trip.
            Assert.Equal("模块", b.wrtmitems[0].Explain);
            Assert.Equal("115200", b.portitems[0].SerialBps);
            Assert.Equal("12", b.portitems[0].PowerPin);
        }
    }
}
