using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FirmwareDownloader
{
	public class UsbDevice
	{
		/// <summary>
		/// Passed by reference to the DeviceRequest.dll calls, so field order and types must stay
		/// as declared to match the native layout.
		/// </summary>
		private struct RequestHeader
		{
			public int Command;

			public int Length;

			public int Status;
		}

		private object driverName;

		private int deviceId;

		/// <summary>
		/// Native device handle. IntPtr.Zero means nothing is open.
		/// </summary>
		private IntPtr handle;

		private int timeout;

		private int lastResult;

		private object sendBuffer;

		private object receiveBuffer;

		private object statusBuffer;

		private RequestHeader request;

		/// <summary>
		/// The path is resolved relative to the process's DLL search location, so a "dlls" folder
		/// must sit beside the executable. Unicode charset means strings are marshalled as UTF-16.
		/// </summary>
		[DllImport("dlls\\DeviceUsb.dll", CharSet = CharSet.Unicode)]
		private static extern int deviceUsb_GetDevIDByDrv(string driver);

		/// <summary>
		/// The native library returns a handle that is later passed to deviceUsb_Request and
		/// released with deviceUsb_Close.
		/// </summary>
		[DllImport("dlls\\DeviceUsb.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr deviceUsb_Open(int id);

		[DllImport("dlls\\DeviceUsb.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr deviceUsb_OpenByDrv(string driver);

		[DllImport("dlls\\DeviceUsb.dll", CharSet = CharSet.Unicode)]
		private static extern void deviceUsb_Close(IntPtr device);

		/// <summary>
		/// Input and output buffers are passed with separate lengths. Each length must not exceed
		/// its array, because native code trusts it.
		/// </summary>
		[DllImport("dlls\\DeviceUsb.dll", CharSet = CharSet.Unicode)]
		private static extern int deviceUsb_Request(IntPtr device, int command, byte[] input, int inputLength, byte[] output, int outputLength);

		[DllImport("dlls\\DeviceRequest.dll", CharSet = CharSet.Unicode)]
		private static extern void dg_clear();

		/// <summary>
		/// The command is a single byte here, unlike the int command used by deviceUsb_Request.
		/// </summary>
		[DllImport("dlls\\DeviceRequest.dll", CharSet = CharSet.Unicode)]
		private static extern int dg_set_req(ref RequestHeader header, byte[] data, byte command, int length, int offset, int flags);

		[DllImport("dlls\\DeviceRequest.dll", CharSet = CharSet.Unicode)]
		private static extern int dg_set_reqsta(ref RequestHeader header, byte[] data, int length);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UsbDevice()
		{
		}

		/// <summary>
		/// Opens the device by driver name rather than by numeric id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Open(string driver)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Open(int id)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsOpen()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Close()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool Request(int command, byte[] input, int inputLength, byte[] output, int outputLength)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RequestWrite(int command, byte[] input, int inputLength, byte[] output, int outputLength)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RequestRead(int command, byte[] input, int inputLength, byte[] output, int outputLength)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearRequest()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTimeout(int milliseconds)
		{
		}

		/// <summary>
		/// Binds the device using the given key and reports success as a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Binding(byte[] bondkey)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reboot()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteData(byte[] data)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Stop()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnterUpgrade()
		{
		}

		/// <summary>
		/// Sends a raw data block tagged with a one-byte command.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendCommand(byte[] data, byte command)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExitUpgrade()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetChipId()
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetChipVersion()
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int ReadBlock(byte[] buffer, int length)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int WriteBlock(byte[] buffer, int length)
		{
			return 0;
		}
	}
}
