/*
 * Wraps a USB device that is driven through native functions in DeviceUsb.dll and
 * DeviceRequest.dll, and keeps the open handle and the last native result as instance state. A
 * caller opens the device by driver name or by numeric id, then issues commands. The commands go
 * through Request, which stores -1 when no handle is open and otherwise stores the native return
 * value. Writes are split into blocks of at most BlockSize bytes, and the chip id and version each
 * come from an 8-byte read. Close releases the handle and zeroes it, so IsOpen turns false.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FirmwareDownloader
{
	public class UsbDevice
	{
		/// <summary>
		/// Passed by ref to dg_set_req and dg_set_reqsta, which fill it in; SendCommand then reads
		/// Command and Length from it. Fields are laid out sequentially, so their order must match
		/// what the native side expects.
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
		/// IntPtr.Zero means closed; IsOpen tests exactly this.
		/// </summary>
		private IntPtr handle;

		private int timeout;

		/// <summary>
		/// Holds the latest native result, or -1 when no handle was open. ReadBlock and WriteBlock
		/// read a non-negative value as a byte count.
		/// </summary>
		private int lastResult;

		private object sendBuffer;

		private object receiveBuffer;

		private object statusBuffer;

		private RequestHeader request;

		private const int CommandReset = 0x101;

		private const int CommandReboot = 0x102;

		private const int CommandStart = 0x103;

		private const int CommandStop = 0x104;

		private const int CommandEnterUpgrade = 0x105;

		private const int CommandExitUpgrade = 0x106;

		private const int CommandBind = 0x107;

		private const int CommandWrite = 0x108;

		private const int CommandRead = 0x109;

		/// <summary>
		/// The most bytes that one request carries.
		/// </summary>
		private const int BlockSize = 64;

		[DllImport("dlls\\DeviceUsb.dll", CharSet = CharSet.Unicode)]
		private static extern int deviceUsb_GetDevIDByDrv(string driver);

		[DllImport("dlls\\DeviceUsb.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr deviceUsb_Open(int id);

		[DllImport("dlls\\DeviceUsb.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr deviceUsb_OpenByDrv(string driver);

		[DllImport("dlls\\DeviceUsb.dll", CharSet = CharSet.Unicode)]
		private static extern void deviceUsb_Close(IntPtr device);

		/// <summary>
		/// A negative return means failure; this class uses a non-negative return as the number of
		/// bytes transferred.
		/// </summary>
		[DllImport("dlls\\DeviceUsb.dll", CharSet = CharSet.Unicode)]
		private static extern int deviceUsb_Request(IntPtr device, int command, byte[] input, int inputLength, byte[] output, int outputLength);

		[DllImport("dlls\\DeviceRequest.dll", CharSet = CharSet.Unicode)]
		private static extern void dg_clear();

		[DllImport("dlls\\DeviceRequest.dll", CharSet = CharSet.Unicode)]
		private static extern int dg_set_req(ref RequestHeader header, byte[] data, byte command, int length, int offset, int flags);

		[DllImport("dlls\\DeviceRequest.dll", CharSet = CharSet.Unicode)]
		private static extern int dg_set_reqsta(ref RequestHeader header, byte[] data, int length);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UsbDevice()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Open(string driver)
		{
			driverName = driver;
			// A negative id means no matching device, and the method returns false without
			// touching handle.
			deviceId = deviceUsb_GetDevIDByDrv(driver);
			if (deviceId < 0)
			{
				return false;
			}
			// The device is opened by driver name again, not by the id just found; success depends
			// only on a non-zero handle.
			handle = deviceUsb_OpenByDrv(driver);
			return IsOpen();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Open(int id)
		{
			deviceId = id;
			// No id lookup or range check happens here, so a bad id shows up only as a zero
			// handle.
			handle = deviceUsb_Open(id);
			return IsOpen();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsOpen()
		{
			return handle != IntPtr.Zero;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Close()
		{
			// The guard makes a second Close harmless. Zeroing the handle makes later requests
			// fail with -1 instead of using a released handle.
			if (IsOpen())
			{
				deviceUsb_Close(handle);
				handle = IntPtr.Zero;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool Request(int command, byte[] input, int inputLength, byte[] output, int outputLength)
		{
			if (!IsOpen())
			{
				// Storing -1 makes ReadBlock and WriteBlock see a failure and return 0.
				lastResult = -1;
				return false;
			}
			lastResult = deviceUsb_Request(handle, command, input, inputLength, output, outputLength);
			// Any non-negative result counts as success, and the value stays in lastResult for the
			// byte-count callers.
			return lastResult >= 0;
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
			dg_clear();
			// Resets the managed header to all zeros so that no field from an earlier command
			// carries into the next one.
			request = default(RequestHeader);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTimeout(int milliseconds)
		{
			timeout = milliseconds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Binding(byte[] bondkey)
		{
			// The whole key is sent as the payload with no output buffer, and a null key throws on
			// bondkey.Length before any request is made.
			return Request(CommandBind, bondkey, bondkey.Length, null, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
			// The success flag is discarded here and in the other no-payload commands, so
			// lastResult is the only record of the outcome.
			Request(CommandReset, null, 0, null, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reboot()
		{
			Request(CommandReboot, null, 0, null, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteData(byte[] data)
		{
			// For 150 bytes the blocks are 64, 64 and 22 bytes at offsets 0, 64 and 128; an empty
			// array sends nothing.
			for (int offset = 0; offset < data.Length; offset += BlockSize)
			{
				byte[] block = new byte[Math.Min(BlockSize, data.Length - offset)];
				Array.Copy(data, offset, block, 0, block.Length);
				// A short or failed write ends the loop, so later blocks are never sent and the
				// caller gets no signal.
				if (WriteBlock(block, block.Length) < block.Length)
				{
					return;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start()
		{
			Request(CommandStart, null, 0, null, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Stop()
		{
			Request(CommandStop, null, 0, null, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnterUpgrade()
		{
			Request(CommandEnterUpgrade, null, 0, null, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendCommand(byte[] data, byte command)
		{
			if (!IsOpen())
			{
				return;
			}
			ClearRequest();
			// Both native calls must return 0, in this order. The command and length that are
			// actually sent come from the header they fill, not directly from the arguments.
			if (dg_set_req(ref request, data, command, data.Length, 0, 0) == 0 && dg_set_reqsta(ref request, data, data.Length) == 0)
			{
				Request(request.Command, data, request.Length, null, 0);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExitUpgrade()
		{
			Request(CommandExitUpgrade, null, 0, null, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetChipId()
		{
			byte[] buffer = new byte[8];
			// Reads 8 bytes and takes the first four in machine byte order. A failed or short read
			// returns 0, which can't be told apart from a real id of 0.
			return ReadBlock(buffer, buffer.Length) == buffer.Length ? BitConverter.ToInt32(buffer, 0) : 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetChipVersion()
		{
			byte[] buffer = new byte[8];
			// Makes the same kind of read as GetChipId but takes bytes 4 to 7. Each call makes its
			// own request, so the id and the version come from separate reads.
			return ReadBlock(buffer, buffer.Length) == buffer.Length ? BitConverter.ToInt32(buffer, 4) : 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int ReadBlock(byte[] buffer, int length)
		{
			// Returns the native byte count on success and 0 on failure, so callers compare it
			// with the length they asked for.
			return Request(CommandRead, null, 0, buffer, length) ? lastResult : 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int WriteBlock(byte[] buffer, int length)
		{
			// WriteData treats any count below the block length as a failed write.
			return Request(CommandWrite, buffer, length, null, 0) ? lastResult : 0;
		}
	}
}
