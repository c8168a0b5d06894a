using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Downloader.Tests
{
    public class DeviceUsbTests
    {
        private readonly string log = Devices.NewLog();
        private readonly DeviceUsb device = new DeviceUsb();

        [Fact]
        public void ListsEveryDevice()
        {
            Assert.Equal(new[] { "Board A", "Board B" }, DeviceUsb.GetAllDevices());
            Assert.Equal(9, DeviceUsb.GetScanDeviceId(1));
            Assert.Equal("Board A", DeviceUsb.GetDeviceName(0));
            Core.DeviceRecord record = DeviceUsb.GetDeviceInfo(9);
            Assert.Equal(new object[] { "9", "Board B", "DG200", "5", "Ready" }, new[] { record.Id, record.Name, record.Type, record.Version, record.Status });
            Assert.Null(DeviceUsb.GetDeviceInfo(8));
            Assert.Null(DeviceUsb.GetDeviceName(5));
        }

        [Fact]
        public void SessionOpensByDriveOrIdAndReconnects()
        {
            Assert.True(device.Open("USB1"));
            Assert.Equal(9, device.GetDeviceId());
            Assert.True(device.IsOpen());
            Assert.Equal("Board B", DeviceUsb.GetDeviceName((object)device));
            Assert.True(device.IsConnected());
            Assert.True(device.IsReady());
            Assert.True(device.Reconnect());
            Assert.Equal(9, device.GetDeviceId());
            device.Close();
            device.Close();
            Assert.False(device.IsOpen());
            Assert.False(device.IsConnected());
            Assert.True(device.Open(7));
            Assert.Equal("Board A", DeviceUsb.GetDeviceName((object)device));
            device.Close();
        }

        [Fact]
        public void UnknownDriveOrIdDoesNotOpen()
        {
            Assert.False(device.Open("USB7"));
            Assert.False(device.Open(3));
            Assert.False(device.IsOpen());
            Assert.Null(DeviceUsb.GetDeviceInfo((object)device));
        }

        [Fact]
        public void RequestsAreAnsweredAndTheStatusLandsInTheFields()
        {
            device.Open("USB0");
            byte[] answer = new byte[8];
            Assert.True(device.Request(0x109, null, 0, answer, 8));
            Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12, 3, 0, 0, 0 }, answer);
            Assert.True(device.SendCommand(0x30, 0x01020304));
            device.SendCommand(0x31);
            Assert.True(device.Request(0x103, null, 0, null, 0));
            Assert.False(device.Request(0x107, new byte[] { 1 }, 1, null, 0));
            device.UpdateStatus();
            Assert.Equal(-1, device.GetStatusCode());
            Assert.Equal(3, device.GetState());
            Assert.Equal(0, device.GetFlags());
            Assert.Equal(5u, device.GetParam1());
            Assert.Equal(6u, device.GetParam2());
            Assert.Equal("Running", DeviceUsb.GetDeviceInfo((object)device).Status);
            Assert.Equal(new[] { "265 ", "48 04030201", "49 ", "259 ", "263 01", "266 " }, Devices.Requests(log));
            device.ClearStatus();
            Assert.Equal(0u, device.GetParam2());
            device.ResetStatus();
            Assert.False(device.IsReady());
            device.Close();
        }

        [Fact]
        public void ClosedDeviceAndShortStatusChangeNothing()
        {
            device.Open(9);
            device.ParseStatus(new byte[] { 7, 0, 0, 0, 1, 1, 9, 0, 0, 0, 9, 0, 0, 0 });
            device.ParseStatus(new byte[] { 1, 2, 3 });
            Assert.Equal(7, device.GetStatusCode());
            Assert.Equal(9u, device.GetParam2());
            device.Close();
            Assert.False(device.Request(0x103, null, 0, null, 0));
            Assert.False(device.SendCommand(0x30, 1));
            device.SendCommand(0x31);
            device.UpdateStatus();
            Assert.Equal(7, device.GetStatusCode());
            Assert.Empty(Devices.Requests(log));
        }

        [Fact]
        public void OneOperationAtATime()
        {
            device.Open(7);
            device.BeginOperation();
            Task<bool> other = Task.Run(() => device.Request(0x103, null, 0, null, 0));
            Assert.False(other.Wait(300));
            device.EndOperation();
            Assert.True(other.Wait(5000) && other.Result);

            device.EnterLock();
            Task closing = Task.Run(() => device.Close());
            Assert.False(closing.Wait(300));
            Assert.True(device.IsOpen());
            device.ExitLock();
            Assert.True(closing.Wait(5000));
            Assert.False(device.IsOpen());
        }
    }
}
