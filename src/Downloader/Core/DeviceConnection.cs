/*
 * Provides the base for device connections: derived classes supply login, connect, item and
 * read/write operations, while the base keeps credentials, session id, timeout, retry count and
 * the last error. The parsing helpers turn JSON text into typed objects and pull the first integer
 * out of reply text. On failure they record a message and code -1 in the private status instead of
 * throwing, and GetLastError and GetErrorCode report that status. Reset clears this per-session
 * state but leaves Client, Settings, Channel, Tag and Logger in place.
 */
namespace Downloader.Core
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Web.Script.Serialization;

    public abstract partial class DeviceConnection
    {
        protected object Client;
        protected LoginInfo Credentials;
        protected object Settings;
        protected object Channel;
        public object Tag;
        protected Guid SessionId;
        /// <summary>
        /// Static, so one lock object is shared by every instance of every derived class.
        /// </summary>
        protected static object SyncRoot = new object();
        /// <summary>
        /// Written only by the parsing helpers on failure and cleared only by Reset, so a recorded
        /// error stays visible after later successful calls.
        /// </summary>
        private StatusInfo status;
        protected object Logger;
        private int timeout;
        private int retryCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceConnection(ConnectionOwner owner)
        {
            // The owner is held only as object in Client, and Reset does not clear it.
            Client = owner;
        }

        public abstract void Login(string name, string pass);
        public abstract void Connect();
        public abstract void Disconnect();
        public abstract void AddItem(ref object target, string name, uint address, int length, object tag);
        public abstract void RemoveItem(ref object target, object item);
        public abstract void SetValue(ref object p0, byte[] p1, int[] p2, object p3, RegisterFormat p4, RegisterFormat p5);
        public abstract bool Read(ref int[] values, int index, string name, uint address, int length);
        public abstract void Write(object item);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            Credentials = default(LoginInfo);
            SessionId = Guid.Empty;
            status = default(StatusInfo);
            timeout = 0;
            retryCount = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetName()
        {
            return Credentials.Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTimeout(int value)
        {
            timeout = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetTimeout()
        {
            return timeout;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRetryCount(int value)
        {
            retryCount = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetRetryCount()
        {
            return retryCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsConnected()
        {
            // True only while LoggedIn is set on the protected Credentials; Reset sets it back to
            // false.
            return Credentials.LoggedIn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLastError()
        {
            return status.Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetErrorCode()
        {
            return status.Code;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Guid GetSessionId()
        {
            return SessionId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected T ReadObject<T>(string name, string value)
        {
            try
            {
                return new JavaScriptSerializer().Deserialize<T>(value);
            }
            catch (Exception e)
            {
                status.Message = name + ": " + e.Message;
                status.Code = -1;
                // Any exception lands here, not only malformed JSON. The caller gets null for
                // reference types or zero for numbers and must check GetErrorCode to see the
                // failure.
                return default(T);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected T ReadList<T>(string name, string value)
        {
            return ReadObject<T>(name, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected T ReadResult<T>(string name, string value)
        {
            return ReadObject<T>(name, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected int ParseCode(string text)
        {
            // Takes the first optionally signed run of digits and treats null as empty text: "err
            // 42 at 7" gives 42, "x-5" gives -5.
            Match number = Regex.Match(text ?? "", @"-?\d+");
            // A match too large for int, such as "99999999999", fails TryParse and is handled like
            // no match.
            if (!number.Success || !int.TryParse(number.Value, out int value))
            {
                status.Message = "no number in: " + text;
                status.Code = -1;
                // Zero is also what "0" parses to, so only the recorded error code separates the
                // two.
                return 0;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected int ParseCount(string text)
        {
            return ParseCode(text);
        }

        private struct StatusInfo
        {
            public string Message;
            public int Code;
            public int Count;
        }

        protected struct ItemInfo
        {
            public string Name;
            public uint Address;
            public int Length;
        }

        protected struct LoginInfo
        {
            public string Name;
            public string Password;
            public bool LoggedIn;
        }
    }
}
