/*
 * Gathers the P/Invoke entry points the taskbar code calls in shell32.dll and user32.dll, plus
 * small helpers over them. The static constructor registers a window message once and keeps its
 * identifier in RegisteredWindowMessage. The nested TaskbarGuids class builds interface
 * identifiers in its own static constructor. GetWindowPropertyStore passes one of those
 * identifiers to SHGetPropertyStoreForWindow to obtain a window's property store. Both static
 * constructors take their strings from GetString by numeric id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PropertySystem;

namespace Taskbar
{
	internal static class TaskbarNativeMethods
	{
		/// <summary>
		/// RegisterWindowMessage returns the same value to every process that registers the same
		/// string, and zero on failure.
		/// </summary>
		internal static readonly uint RegisteredWindowMessage;

		/// <summary>
		/// The ID applies to the whole process and determines how the shell groups its taskbar
		/// buttons.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint = "SetCurrentProcessExplicitAppUserModelID")]
		internal static extern void SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] string appId);

		[DllImport("shell32.dll", EntryPoint = "GetCurrentProcessExplicitAppUserModelID")]
		internal static extern void GetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] out string AppId);

		[DllImport("shell32.dll", EntryPoint = "SHAddToRecentDocs")]
		internal static extern void SHAddToRecentDocs(ShellAddToRecentDocs uType, [MarshalAs(UnmanagedType.LPWStr)] string pvItem);

		/// <summary>
		/// SetLastError lets a caller read the Win32 error through Marshal.GetLastWin32Error when
		/// the result is zero.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", SetLastError = true, CharSet = CharSet.Unicode)]
		internal static extern uint RegisterWindowMessage([MarshalAs(UnmanagedType.LPWStr)] string lpProperty);

		/// <summary>
		/// Reports failure as an HRESULT instead of an exception; ppv receives the interface whose
		/// IID is passed in riid.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint = "SHGetPropertyStoreForWindow")]
		public static extern int SHGetPropertyStoreForWindow(IntPtr hwnd, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out IPropertyStore ppv);

		internal static class TaskbarGuids
		{
			/// <summary>
			/// Both GUIDs are assigned when TaskbarGuids is first touched.
			/// </summary>
			internal static Guid ObjectArrayId;

			internal static Guid PropertyStoreId;

			[MethodImpl(MethodImplOptions.NoInlining)]
			static TaskbarGuids()
			{
				ObjectArrayId = new Guid((string)GetString(48110));
				PropertyStoreId = new Guid((string)GetString(48186));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetString(int id)
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToRecentDocs(object item)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWindowAppId(IntPtr windowHandle, object appId)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWindowProperty(IntPtr windowHandle, PropertyKey propertyKey, object value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IPropertyStore GetWindowPropertyStore(IntPtr windowHandle)
		{
			// Reading TaskbarGuids.PropertyStoreId runs that class's static constructor first, so
			// the GUID exists before the native call.
			SHGetPropertyStoreForWindow(windowHandle, ref TaskbarGuids.PropertyStoreId, out IPropertyStore ppv);
			return ppv;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TaskbarNativeMethods()
		{
			// The runtime runs this once, before the first use of any member of the class, so
			// every caller sees the same message id.
			RegisteredWindowMessage = RegisterWindowMessage((string)GetString(31122));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetString(int id)
		{
			return null;
		}
	}
}
