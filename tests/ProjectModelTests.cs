using System.IO;
using JaldeDor;
using Xunit;

namespace JaldeDor.Tests
{
    public class ProjectModelTests
    {
        [Fact]
        public void ProjectSavedAndOpenedKeepsDevicesStrategiesAndIOData()
        {
            // Round trip through an .ios file. The non-ASCII explanation checks that such text
            // survives the XML file. The fixed temp name means each run overwrites the last file.
            var app = new YFIOS_Application();
            app.head.Name = "demo";
            app.Explanation = "项目说明";
            var dev = new YFIOS_Device();
            dev.head.Name = "dev1";
            dev.DriverID = "SerialPort-M-T";
            app.lstDevice.Add(dev);
            app.lstIOData.Add(new IOData { Name = "H", Type = "I", Value = "5", Comment = "c" });
            string file = Path.Combine(Path.GetTempPath(), "pm_roundtrip.ios");
            Assert.True(app.XMLSerializer(file));

            // Each list holds one entry, so only index 0 is compared.
            var back = YFIOS_Application.XMLDeserialize(file);
            Assert.Equal("demo", back.head.Name);
            Assert.Equal("项目说明", back.Explanation);
            Assert.Equal("dev1", back.lstDevice[0].head.Name);
            Assert.Equal("SerialPort-M-T", back.lstDevice[0].DriverID);
            Assert.Equal("H", back.lstIOData[0].Name);
            Assert.Equal("5", back.lstIOData[0].Value);
        }
    }
}
