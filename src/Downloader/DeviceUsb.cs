/*
 * Wraps a native USB device library through P/Invoke as a DeviceSession. It opens a device by
 * drive or by id, keeps the native handle, sends command requests, and reads a 14-byte status
 * reply into a cached struct that the getters return. Every use of the handle runs under the
 * _syncRoot monitor. BeginOperation and EndOperation hold that same monitor across several calls,
 * and because Monitor is reentrant, requests made on the holding thread still go through. Static
 * helpers list devices and fetch info text, which ParseInfo maps onto DeviceRecord fields by
 * reflection.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;
using System.Timers;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using Downloader.Core;

namespace Downloader
{
	public class DeviceUsb : DeviceSession
	{
		/// <summary>
		/// Last status reply. ParseStatus fills it, ClearStatus zeroes it, and the getters read it
		/// without taking the lock.
		/// </summary>
		private struct DeviceStatus
		{
			public int Code;

			public byte State;

			public byte Flags;

			public uint Param1;

			public uint Param2;
		}

		/// <summary>
		/// Guards _handle, _isOpen and _isReady around every native call that uses the handle.
		/// EnterLock and ExitLock expose it so callers can keep several requests together.
		/// </summary>
		private object _syncRoot;

		/// <summary>
		/// Starts at -1 and is set by either Open. Open(string) can leave it negative when no
		/// device matches the drive, and Reconnect reuses whatever value it holds.
		/// </summary>
		private int _deviceId;

		/// <summary>
		/// Zero means no device is open.
		/// </summary>
		private nint _handle;

		private bool _isOpen;

		private bool _isBusy;

		/// <summary>
		/// Set only after a complete status reply is read, and cleared by Close and ResetStatus.
		/// </summary>
		private bool _isReady;

		private object _state;

		private DeviceStatus _status;

		/// <summary>
		/// Command that ReadStatus sends; the reply must fill all StatusSize bytes.
		/// </summary>
		private const int StatusCommand = 0x10A;

		/// <summary>
		/// Code, State, Flags, Param1 and Param2 as the device sends them, little-endian.
		/// </summary>
		private const int StatusSize = 14;

		/// <summary>
		/// Capacity of the buffer that the native info calls write their text into.
		/// </summary>
		private const int InfoSize = 256;

		/// <summary>
		/// All entry points come from one DLL on a relative path, and CharSet.Unicode marshals
		/// strings as UTF-16.
		/// </summary>
		[DllImport("dlls\\DeviceUsb.dll", EntryPoint = "deviceUsb_GetDevIDByDrv", CharSet = CharSet.Unicode)]
		private static extern int NativeGetDeviceIdByDrive(string drive);

		[DllImport("dlls\\DeviceUsb.dll", EntryPoint = "deviceUsb_Open", CharSet = CharSet.Unicode)]
		private static extern nint NativeOpen(int id);

		[DllImport("dlls\\DeviceUsb.dll", EntryPoint = "deviceUsb_OpenByDrv", CharSet = CharSet.Unicode)]
		private static extern nint NativeOpenByDrive(string drive);

		[DllImport("dlls\\DeviceUsb.dll", EntryPoint = "deviceUsb_Close", CharSet = CharSet.Unicode)]
		private static extern void NativeClose(nint handle);

		[DllImport("dlls\\DeviceUsb.dll", EntryPoint = "deviceUsb_GetInfo", CharSet = CharSet.Unicode)]
		private static extern int NativeGetInfo(nint handle, StringBuilder info);

		[DllImport("dlls\\DeviceUsb.dll", EntryPoint = "deviceUsb_GetInfoByID", CharSet = CharSet.Unicode)]
		private static extern int NativeGetInfoById(int id, StringBuilder info);

		/// <summary>
		/// Request treats any result of zero or more as success, while ReadStatus reads the result
		/// as the number of bytes received.
		/// </summary>
		[DllImport("dlls\\DeviceUsb.dll", EntryPoint = "deviceUsb_Request", CharSet = CharSet.Unicode)]
		private static extern int NativeRequest(nint handle, int command, byte[] input, int inputLength, byte[] output, int outputLength);

		[DllImport("dlls\\DeviceUsb.dll", EntryPoint = "deviceUsb_GetAllDevice", CharSet = CharSet.Unicode)]
		private static extern int NativeGetAllDevices();

		[DllImport("dlls\\DeviceUsb.dll", EntryPoint = "deviceUsb_GetDevName", CharSet = CharSet.Unicode)]
		private static extern string NativeGetDeviceName(int index);

		[DllImport("dlls\\DeviceUsb.dll", EntryPoint = "deviceUsb_GetScanDevID", CharSet = CharSet.Unicode)]
		private static extern int NativeGetScanDeviceId(int index);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DeviceUsb()
		{
			_syncRoot = new object();
			_deviceId = -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Open(string drive)
		{
			lock (_syncRoot)
			{
				// The id is looked up before anything is opened, so a drive with no device returns
				// false without touching _handle.
				_deviceId = NativeGetDeviceIdByDrive(drive);
				if (_deviceId < 0)
				{
					return false;
				}
				_handle = NativeOpenByDrive(drive);
				_isOpen = _handle != 0;
				return _isOpen;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Open(int id)
		{
			lock (_syncRoot)
			{
				_deviceId = id;
				_handle = NativeOpen(id);
				_isOpen = _handle != 0;
				return _isOpen;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetDeviceId()
		{
			return _deviceId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsOpen()
		{
			return _isOpen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsConnected()
		{
			// Connection is judged by whether a status request succeeds, and a success also
			// refreshes the cached status.
			return ReadStatus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Reconnect()
		{
			// Closing first releases the old handle before Open(int) reopens the device with the
			// stored id.
			Close();
			return Open(_deviceId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Close()
		{
			lock (_syncRoot)
			{
				// Calling Close on a closed session does nothing, so a second call is harmless.
				if (_isOpen)
				{
					NativeClose(_handle);
					_handle = 0;
					_isOpen = false;
					_isReady = false;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsReady()
		{
			return _isReady;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Request(int command, byte[] input, int inputLength, byte[] output, int outputLength)
		{
			lock (_syncRoot)
			{
				// With no open handle, the native call is skipped and the method returns false.
				return _isOpen && NativeRequest(_handle, command, input, inputLength, output, outputLength) >= 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] GetAllDevices()
		{
			// The native count sets the array size, and each name is then fetched by index from 0
			// to count - 1.
			string[] names = new string[NativeGetAllDevices()];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = NativeGetDeviceName(i);
			}
			return names;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetScanDeviceId(int index)
		{
			return NativeGetScanDeviceId(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetDeviceName(int index)
		{
			return NativeGetDeviceName(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetDeviceName(object device)
		{
			// Returns null when the object is not a DeviceUsb, is not open, or the info call
			// fails.
			return (string)GetDeviceInfo(device)?.Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DeviceRecord GetDeviceInfo(int id)
		{
			StringBuilder text = new StringBuilder(InfoSize);
			return NativeGetInfoById(id, text) < 0 ? null : ParseInfo(text.ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DeviceRecord GetDeviceInfo(object device)
		{
			// Locks the other instance's monitor so its handle cannot be closed while the info
			// call runs.
			DeviceUsb usb = device as DeviceUsb;
			StringBuilder text = new StringBuilder(InfoSize);
			if (usb == null)
			{
				return null;
			}
			lock (usb._syncRoot)
			{
				return !usb._isOpen || NativeGetInfo(usb._handle, text) < 0 ? null : ParseInfo(text.ToString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ReadStatus()
		{
			byte[] answer = new byte[StatusSize];
			lock (_syncRoot)
			{
				// A reply shorter than StatusSize counts as failure and leaves the cache and
				// _isReady unchanged.
				if (!_isOpen || NativeRequest(_handle, StatusCommand, null, 0, answer, answer.Length) < StatusSize)
				{
					return false;
				}
				ParseStatus(answer);
				_isReady = true;
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool SendCommand(byte command, int value)
		{
			// BitConverter produces four bytes in host order; on a little-endian host, 0x01020304
			// is sent as 04 03 02 01.
			return Request(command, BitConverter.GetBytes(value), 4, null, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendCommand(byte command)
		{
			Request(command, null, 0, null, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginOperation()
		{
			// Holds the monitor until EndOperation, which must run on the same thread because
			// Monitor.Exit throws SynchronizationLockException otherwise. Other threads block on
			// every locked method in the meantime.
			EnterLock();
			_isBusy = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndOperation()
		{
			_isBusy = false;
			ExitLock();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearStatus()
		{
			// Zeroes all five fields but keeps _isReady; ResetStatus clears both.
			_status = default(DeviceStatus);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateStatus()
		{
			// The result is dropped, so after a failure the previous status stays cached.
			ReadStatus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetStatusCode()
		{
			return _status.Code;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte GetState()
		{
			return _status.State;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte GetFlags()
		{
			return _status.Flags;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint GetParam1()
		{
			return _status.Param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint GetParam2()
		{
			return _status.Param2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ParseStatus(byte[] data)
		{
			// Null or short input leaves the cached status as it was.
			if (data == null || data.Length < StatusSize)
			{
				return;
			}
			// Layout: bytes 0-3 are Code, 4 is State, 5 is Flags, 6-9 are Param1 and 10-13 are
			// Param2, 14 bytes in all. BitConverter reads in host order, which matches the
			// little-endian data on little-endian hosts.
			_status.Code = BitConverter.ToInt32(data, 0);
			_status.State = data[4];
			_status.Flags = data[5];
			_status.Param1 = BitConverter.ToUInt32(data, 6);
			_status.Param2 = BitConverter.ToUInt32(data, 10);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetStatus()
		{
			ClearStatus();
			_isReady = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnterLock()
		{
			System.Threading.Monitor.Enter(_syncRoot);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExitLock()
		{
			System.Threading.Monitor.Exit(_syncRoot);
		}

		/// <summary>
		/// The device's info text is a list of Key=Value pairs separated by ';', one per record field.
		/// </summary>
		private static DeviceRecord ParseInfo(string text)
		{
			DeviceRecord record = new DeviceRecord();
			// Empty pieces, such as the one after a trailing ';', have no '=' and are skipped. The
			// split limit of 2 keeps later '=' signs in the value, so "A=b=c" gives "b=c". Names
			// that match no public field are ignored, and SetValue throws if the matching field is
			// not a string.
			foreach (string pair in text.Split(';'))
			{
				string[] parts = pair.Split(new[] { '=' }, 2);
				if (parts.Length == 2)
				{
					typeof(DeviceRecord).GetField(parts[0])?.SetValue(record, parts[1]);
				}
			}
			return record;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallNative()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsLibraryLoaded()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsLibraryAvailable()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallNative(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallNative(nint e, nint i)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckHandles(nint e, nint i)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallNative(int e)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNativeObject(int e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallNative(object e, int i, int o)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallNative(object e, int i, object o, int @as, int by)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallNative(object e, object i)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CompareNative(object e, object i)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DeviceRecord LookupDeviceInfo(int e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallNative(object e, int i, object o, int @as, object by, int @do)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallNative(object e, object i, object o, object @as)
		{
			return null;
		}
	}
}
