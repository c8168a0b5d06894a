using System.Collections.Generic;
using Downloader.Core;
using Xunit;

namespace Downloader.Tests
{
    public class RegisterTableTests
    {
        private readonly RegisterTable table = new RegisterTable();

        public RegisterTableTests()
        {
            table.Add("flash", 0x1000, new byte[] { 10, 20, 30, 40, 250 }, 5);
            table.Add("ram", 0x2000, new byte[] { 1, 2 }, 2);
            table.Add("key", 0x3000, new byte[] { 7 }, 1);
        }

        [Fact]
        public void AreasAreFoundByName()
        {
            Assert.Equal(3, table.GetCount());
            Assert.Equal(0x2000u, table.Find("ram").Address);
            Assert.Equal(new byte[] { 7 }, table.Find("key").Data);
            Assert.Null(table.Find("rom"));
            table.Clear();
            Assert.Equal(0, table.GetCount());
            Assert.Null(table.Find("ram"));
        }

        [Fact]
        public void ReadGivesTheAreaBytesAsValues()
        {
            int[] values = { -1 };
            Assert.True(table.Read(ref values, 1, "flash", 0x1002, 3));
            Assert.Equal(new[] { -1, 30, 40, 250 }, values);
        }

        [Fact]
        public void ReadOutsideTheAreaOrOfAnUnknownNameIsRefused()
        {
            int[] values = new int[8];
            Assert.False(table.Read(ref values, 0, "flash", 0x1003, 3));
            Assert.False(table.Read(ref values, 0, "flash", 0x0FFF, 1));
            Assert.False(table.Read(ref values, 0, "rom", 0x1000, 1));
            Assert.Equal(new int[8], values);
        }

        [Fact]
        public void ConvertGoesBothWays()
        {
            byte[] data = new byte[3];
            table.Convert(data, new[] { 5, 6, 255 }, RegisterFormat.Int, RegisterFormat.Byte);
            Assert.Equal(new byte[] { 5, 6, 255 }, data);
            int[] values = new int[2];
            table.Convert(data, values, RegisterFormat.Byte, RegisterFormat.Int);
            Assert.Equal(new[] { 5, 6 }, values);
        }
    }

    public class DeviceConnectionTests
    {
        private class Connection : DeviceConnection
        {
            public Connection() : base(new ConnectionOwner()) { }
            public override void Login(string name, string pass)
            {
                Credentials = new LoginInfo { Name = name, Password = pass, LoggedIn = true };
                SessionId = System.Guid.NewGuid();
            }
            public override void Connect() { }
            public override void Disconnect() { }
            public override void AddItem(ref object target, string name, uint address, int length, object tag) { }
            public override void RemoveItem(ref object target, object item) { }
            public override void SetValue(ref object p0, byte[] p1, int[] p2, object p3, RegisterFormat p4, RegisterFormat p5) { }
            public override bool Read(ref int[] values, int index, string name, uint address, int length) => false;
            public override void Write(object item) { }
            public T Result<T>(string name, string value) => ReadResult<T>(name, value);
            public T List<T>(string name, string value) => ReadList<T>(name, value);
            public int Code(string text) => ParseCode(text);
            public int Count(string text) => ParseCount(text);
        }

        private readonly Connection connection = new Connection();

        [Fact]
        public void StateComesBackAsSetAndResetPutsItBack()
        {
            connection.Login("operator", "secret");
            connection.SetTimeout(3000);
            connection.SetRetryCount(4);
            Assert.Equal("operator", connection.GetName());
            Assert.Equal(3000, connection.GetTimeout());
            Assert.Equal(4, connection.GetRetryCount());
            Assert.True(connection.IsConnected());
            Assert.NotEqual(System.Guid.Empty, connection.GetSessionId());
            connection.Reset();
            Assert.Null(connection.GetName());
            Assert.Equal(0, connection.GetTimeout());
            Assert.Equal(0, connection.GetRetryCount());
            Assert.False(connection.IsConnected());
            Assert.Equal(System.Guid.Empty, connection.GetSessionId());
        }

        [Fact]
        public void ReplyTextBecomesAnObject()
        {
            var result = connection.Result<MesTormelorResult>("sn", "{\"errorcode\":0,\"content\":\"ok\",\"info\":{\"sn\":\"A1\",\"mac\":\"00:11\"}}");
            Assert.Equal("ok", result.content);
            Assert.Equal("00:11", result.info.mac);
            var list = connection.List<List<MesTormelorCodeInfo>>("codes", "[{\"Code\":\"X\",\"FullName\":\"Ex\"}]");
            Assert.Equal("Ex", list[0].FullName);
            Assert.Null(connection.GetLastError());
        }

        [Fact]
        public void BrokenReplyLeavesDefaultAndItsFailure()
        {
            Assert.Null(connection.Result<MesTormelorResult>("lot", "not json"));
            Assert.StartsWith("lot", connection.GetLastError());
            Assert.NotEqual(0, connection.GetErrorCode());
        }

        [Fact]
        public void NumbersAreReadFromReplies()
        {
            Assert.Equal(-3, connection.Code("code=-3"));
            Assert.Equal(12, connection.Count("12"));
            Assert.Null(connection.GetLastError());
            Assert.Equal(0, connection.Count("none"));
            Assert.Contains("none", connection.GetLastError());
        }
    }
}
