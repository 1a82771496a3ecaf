using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using JaldeDor;
using Xunit;

namespace JaldeDor.Tests.ManagerDevice
{
    /// <summary>The image 014 builds for the device, as the device reads it.</summary>
    public class ImageLayoutTests
    {
        readonly string dir = Path.GetTempPath();

        [Fact]
        public void ImageLayoutHeadSizesCountsAndTheDeviceOwnChannel()
        {
            string drv = Path.Combine(dir, "mgrdev_drv.pe");
            File.WriteAllBytes(drv, new byte[] { 1, 2, 3, 4 });
            YFIOS_Application.dicDriverPath["SerialPort-M-T"] = drv;
            YFIOS_Application app = new YFIOS_Application();
            app.lstIOData.Add(new IOData { Name = "A", Type = "I", Value = "1" });
            foreach (int[] d in new[] { new[] { 1, 0 }, new[] { 2, 0 }, new[] { 1, 100 } })
            {
                YFIOS_Device dev = new YFIOS_Device();
                dev.DriverID = "SerialPort-M-T";
                dev.head.Name = "d" + d[0] + d[1];
                dev.head.PortAddr = d[0];
                dev.head.Scantime = d[1];
                dev.head.PortConfig = "9600,n,8,1";
                dev.head.DeviceConfig = "";
                app.lstDevice.Add(dev);
            }
            string pex = Path.Combine(dir, "mgrdev_layout.pex");
            ListBox lb = new ListBox();
            bool ok = app.CreatePEX(pex, lb);
            Assert.True(ok, string.Join("\n", lb.Items.Cast<object>()));
            byte[] b = File.ReadAllBytes(pex);

            Assert.Equal("YFIOs", Encoding.ASCII.GetString(b, 0, 5));
            Assert.Equal(new uint[] { 228, 52, 164, 52, 40, 64, 128 }, Enumerable.Range(0, 7).Select(i => BitConverter.ToUInt32(b, 12 + i * 4)));
            Assert.Equal(1u, BitConverter.ToUInt32(b, 208));    // IO data
            Assert.Equal(2u, BitConverter.ToUInt32(b, 212));    // channels
            int ch1 = 228 + 128, ch2 = ch1 + 52 + 2 * 164;
            Assert.Equal(1, BitConverter.ToInt32(b, ch1 + 12)); // port 1 holds the enabled device
            Assert.Equal(0, BitConverter.ToInt32(b, ch1));
            Assert.Equal(2, BitConverter.ToInt32(b, ch2 + 12));
            Assert.Equal(1, BitConverter.ToInt32(b, ch2));
            Assert.Equal(ch2 + 52 + 164 + 4, b.Length);
        }
    }
}
