using FirmwareDownloader;
using Xunit;

namespace Downloader.Tests
{
    public class UsbDeviceTests
    {
        private readonly string log = Devices.NewLog();
        private readonly UsbDevice device = new UsbDevice();

        [Fact]
        public void OpensByDriverNameOrIdAndClosesOnce()
        {
            Assert.True(device.Open("USB1"));
            Assert.True(device.IsOpen());
            Assert.Equal(0x0BADF00D, device.GetChipId());
            device.Close();
            device.Close();
            Assert.False(device.IsOpen());
            Assert.True(device.Open(7));
            Assert.Equal(0x12345678, device.GetChipId());
            device.Close();
        }

        [Fact]
        public void UnknownDeviceIsNotOpened()
        {
            Assert.False(device.Open("USB9"));
            Assert.False(device.Open(8));
            Assert.False(device.IsOpen());
        }

        [Fact]
        public void BindingTakesOnlyTheDeviceKey()
        {
            device.Open("USB0");
            Assert.False(device.Binding(new byte[] { 0xa1, 0xb2 }));
            Assert.True(device.Binding(new byte[] { 0xa1, 0xb2, 0xc3 }));
            device.Close();
        }

        [Fact]
        public void ControlRequestsReachTheDevice()
        {
            device.Open(9);
            device.SetTimeout(500);
            device.Reset();
            device.Reboot();
            device.Start();
            device.Stop();
            device.EnterUpgrade();
            device.ExitUpgrade();
            device.Close();
            Assert.Equal(new[] { "257 ", "258 ", "259 ", "260 ", "261 ", "262 " }, Devices.Requests(log));
        }

        [Fact]
        public void DataReachesTheDeviceExactly()
        {
            byte[] large = new byte[150];
            for (int i = 0; i < large.Length; i++)
                large[i] = (byte)i;
            device.Open("USB0");
            device.WriteData(new byte[] { 1, 2, 3 });
            device.WriteData(large);
            device.SendCommand(new byte[] { 0xfe, 0x10 }, 0x42);
            device.Close();
            string[] requests = Devices.Requests(log);
            Assert.Equal(5, requests.Length);
            Assert.Equal("264 010203", requests[0]);
            Assert.Equal("264 " + Hex(large, 0, 64) + "|264 " + Hex(large, 64, 64) + "|264 " + Hex(large, 128, 22), string.Join("|", requests, 1, 3));
            Assert.Equal("66 fe10", requests[4]);
        }

        [Fact]
        public void ChipIdentityIsTheOpenDevices()
        {
            device.Open("USB1");
            Assert.Equal(0x0BADF00D, device.GetChipId());
            Assert.Equal(5, device.GetChipVersion());
            device.Close();
        }

        [Fact]
        public void ClosedDeviceMakesNoRequest()
        {
            device.Open(7);
            device.Close();
            Assert.False(device.Binding(new byte[] { 0xa1, 0xb2, 0xc3 }));
            device.Reset();
            device.WriteData(new byte[] { 1 });
            device.SendCommand(new byte[] { 1 }, 1);
            Assert.Equal(0, device.GetChipId());
            Assert.Equal(0, device.GetChipVersion());
            Assert.Empty(Devices.Requests(log));
        }

        private static string Hex(byte[] data, int offset, int count) =>
            System.BitConverter.ToString(data, offset, count).Replace("-", "").ToLowerInvariant();
    }
}
