/*
 * Declares the data side of a partial class: instance fields holding one object's settings,
 * counters, addresses and buffers, four static lock objects shared by every instance, and the
 * nested value types and enums those fields use. No methods appear here, so the class's other
 * parts read and write these fields. Fields typed object start as null, numeric fields at zero and
 * bool fields at false until something assigns them.
 */
using System;

namespace Downloader
{
    public partial class DownloadChannel
    {
        private object settings;
        private object device;
        private bool isBusy;
        private int channelIndex;
        private object worker;
        private object timer;
        /// <summary>
        /// Starts at Idle, because Idle is the zero member and fields are zero-initialized.
        /// </summary>
        private ChannelState state;
        private int stateTick;
        private object statusText;
        /// <summary>
        /// Assigning a StateMessage here copies its State value and its Message reference.
        /// </summary>
        private StateMessage lastMessage;
        private bool isOnline;
        private ChannelStep currentStep;
        private ChannelStep previousStep;
        private int retryCount;
        private int errorCount;
        private int progress;
        private int progressMax;
        private object portName;
        private object deviceName;
        private object deviceInfo;
        private int baudRate;
        private object logPath;
        private object logWriter;
        private object fileName;
        private bool isFileLoaded;
        private int fileCount;
        private int fileIndex;
        private int blockSize;
        private int blockCount;
        private object fileData;
        private int blockIndex;
        private int sendLength;
        private int receiveLength;
        private object receiveBuffer;
        private int timeout;
        private int delay;
        /// <summary>
        /// The three address fields and checksum are uint, so they span 0 to 4294967295 without
        /// going negative.
        /// </summary>
        private uint startAddress;
        private uint endAddress;
        private uint currentAddress;
        private uint checksum;
        private int eraseIndex;
        private object eraseRanges;
        private object verifyData;
        private int verifyIndex;
        private int verifyCount;
        private uint chipId;
        private uint flashId;
        private DeviceKind deviceKind;
        private int deviceVersion;
        private object deviceKey;
        private object macAddress;
        private uint macStart;
        private uint macEnd;
        private object patchData;
        private int patchLength;
        private ChannelOptions options;
        private CheckInfo checkInfo;
        private KeyInfo keyInfo;
        private int keyIndex;
        private int keyCount;
        /// <summary>
        /// Holds a 16-bit value, and C# arithmetic on it produces an int that must be cast back to
        /// fit.
        /// </summary>
        private ushort crc;
        private object exportPath;
        private object exportStream;
        private int exportLength;
        private object codeInfo;
        private object debugData;
        private int debugLength;
        private bool isUpdating;
        private object updateFile;
        private object updateData;
        private object syncEvent;
        private object resetEvent;
        private Guid sessionGuid;
        private int funcId;
        private object guidList;
        private object funcIdList;
        private object resultText;
        private uint xbfAddress;
        private uint xbfLength;
        private int passCount;
        private int failCount;
        private int totalCount;
        private int elapsed;
        private object stopwatch;
        private PacketHeader packet;
        private bool isCancelled;
        /// <summary>
        /// Among the class's own fields this is the only public one, so code outside the class can
        /// read or replace it.
        /// </summary>
        public object Tag;
        private object sendQueue;
        private object receiveQueue;
        private object dispatcher;
        /// <summary>
        /// These four locks are static, so every DownloadChannel instance shares one object of each
        /// kind, created once when the type is initialized.
        /// </summary>
        private static object SyncRoot = new object();
        private static object PortLock = new object();
        private static object FileLock = new object();
        private static object LogLock = new object();
        private object stateChangedHandler;
        private object progressHandler;
        private object logHandler;

        /// <summary>
        /// Pairs a ChannelState with a text, and its default has State Idle and Message null.
        /// </summary>
        public struct StateMessage
        {
            public ChannelState State;
            public string Message;
        }

        /// <summary>
        /// Protected, so derived classes can see this type and the options field's type. Mode
        /// defaults to 0, which names no ChannelMode member.
        /// </summary>
        protected struct ChannelOptions
        {
            public ChannelMode Mode;
            public int Index;
            public bool EraseEnabled;
            public bool VerifyEnabled;
            public bool ResetEnabled;
            public bool ExportEnabled;
            public int RetryLimit;
            public int Timeout;
        }

        protected struct CheckInfo
        {
            public bool Checked;
            public uint Value;
            public int Offset;
            public int Length;
        }

        /// <summary>
        /// Members carry explicit int values 0 through 43 with no gaps. Casting any int in that
        /// range yields a named state, and any other int gives an unnamed value.
        /// </summary>
        public enum ChannelState : int
        {
            Idle = 0,
            Closed = 1,
            Open = 2,
            WaitInput = 3,
            DisOnline = 4,
            CheckDelay = 5,
            Online = 6,
            Scan = 7,
            Init = 8,
            Install = 9,
            GetDeviceInfo = 10,
            InitDevice = 11,
            Ready = 12,
            TestInit = 13,
            Test = 14,
            TestScan = 15,
            Erase = 16,
            LoadFile = 17,
            Check = 18,
            CheckGUID = 19,
            CheckFuncID = 20,
            WriteKey = 21,
            SetMac = 22,
            DownPatch = 23,
            MiniDown = 24,
            PreVerify = 25,
            DownFile = 26,
            Verify = 27,
            SwitchDownXbf = 28,
            Complete = 29,
            Done = 30,
            Pass = 31,
            DoneSync = 32,
            Reset = 33,
            Export = 34,
            ExportExtend = 35,
            ReadCodeInfo = 36,
            DebugBin = 37,
            Update = 38,
            UpdateDone = 39,
            UpdateError = 40,
            UpdateReset = 41,
            End = 42,
            Error = 43,
        }

        /// <summary>
        /// Declares no members, so fields of this type start at 0 and any other value comes only
        /// from a cast. ChannelMode and DeviceKind below are the same.
        /// </summary>
        public enum ChannelStep
        {
        }

        public enum ChannelMode
        {
        }

        public enum DeviceKind
        {
        }

        /// <summary>
        /// Copying a CommandFrame copies Command, Length and Flag, but the copy's Data still refers
        /// to the same byte array.
        /// </summary>
        public struct CommandFrame
        {
            public int Command;
            public int Length;
            public byte Flag;
            public byte[] Data;
        }

        /// <summary>
        /// Private, so only code inside DownloadChannel can use it. Address is int while the
        /// channel's address fields are uint, so storing one above int.MaxValue needs an explicit
        /// cast.
        /// </summary>
        private struct PacketHeader
        {
            public int Command;
            public int Address;
            public int Length;
            public int Offset;
            public int Total;
            public int Index;
            public byte Type;
            public byte Status;
            public byte Sum;
            public bool IsLast;
        }

        /// <summary>
        /// As with CommandFrame, copies of a KeyInfo share its Data array, and its four bool flags
        /// all start false.
        /// </summary>
        protected struct KeyInfo
        {
            public int Value;
            public bool IsRequired;
            public bool IsWritten;
            public bool IsVerified;
            public bool IsLocked;
            public byte[] Data;
            public string Text;
            public int Address;
            public int Length;
            public int Index;
        }

        /// <summary>
        /// Copies of an entry share the same Header and Data arrays, and Address and Size are int,
        /// unlike the channel's uint addresses.
        /// </summary>
        public struct FileEntry
        {
            public bool Selected;
            public string Name;
            public string Path;
            public string Version;
            public byte[] Header;
            public byte[] Data;
            public int Address;
            public int Size;
        }
    }
}
