using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Interop;
using Taskbar;
using Dialogs;
using Shell;
using Shell.Native;
using AHLIDEGJABMCHHAOEJBCENCFEOMLMHPDOJJI;

internal class RuntimeInitializer
{
	/// <summary>
	/// The runtime runs this static constructor once, before the type is first used, so the startup
	/// hook runs before any other member of this class is reached.
	/// </summary>
	static RuntimeInitializer()
	{
		AHLIDEGJABMCHHAOEJBCENCFEOMLMHPDOJJI.FHGKMEODNFJFBOOAPDAJBBOGACANNFCGHDOF.JCCIDJNEMHIKHHNIEOPIIBODGFKMAGEPFCNN();
	}
}
namespace Interop
{
	/// <summary>
	/// Only the value the program uses is declared. The number must match the one the system sends
	/// in the message field, because it is compared against that field.
	/// </summary>
	internal enum WindowMessage
	{
		MouseLeave = 675
	}
}
namespace Taskbar
{
	/// <summary>
	/// Sequential layout keeps the fields in the order the shell reads them. With CharSet.Auto the
	/// Tip text is marshalled as UTF-16 on Windows NT systems.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	internal struct ThumbButton
	{
		/// <summary>
		/// Forces the enum to a 32-bit field so the struct's size and field offsets match the
		/// native record.
		/// </summary>
		[MarshalAs(UnmanagedType.U4)]
		internal ThumbButtonMask Mask;

		internal uint Id;

		internal uint Bitmap;

		/// <summary>
		/// Pointer-sized, so this field is 4 bytes in a 32-bit process and 8 bytes in a 64-bit one.
		/// The offsets of later fields depend on it.
		/// </summary>
		internal nint Icon;

		/// <summary>
		/// The tip is stored inline as a fixed buffer of 260 characters, terminator included.
		/// Longer text is cut off rather than rejected.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		internal string Tip;

		[MarshalAs(UnmanagedType.U4)]
		internal ThumbButtonOptions Flags;
	}
	internal enum ShellItemKind
	{
		Link = 6
	}
	internal enum TaskbarProgressStatus
	{
		Normal = 2
	}
	public enum TaskbarProgressBarState
	{
		Normal = 2
	}
	/// <summary>
	/// The native side calls methods by their slot in the vtable, not by name. Reordering,
	/// inserting or removing a method in this interface makes every later call reach the wrong
	/// native method.
	/// </summary>
	[ComImport]
	[Guid("c43dc798-95d1-4bea-9030-bb99e2983a1a")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface ITaskbarList4
	{
		/// <summary>
		/// PreserveSig on a void method discards the HRESULT. A failed call here returns quietly,
		/// with no exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void HrInit();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void AddTab(nint hwnd);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void DeleteTab(nint hwnd);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void ActivateTab(nint hwnd);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void SetActiveAlt(nint hwnd);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void MarkFullscreenWindow(nint hwnd, [MarshalAs(UnmanagedType.Bool)] bool fullscreen);

		/// <summary>
		/// The taskbar shows completed divided by total. For example, 50 of 200 fills a quarter of
		/// the bar.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void SetProgressValue(nint hwnd, ulong completed, ulong total);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void SetProgressState(nint hwnd, TaskbarProgressStatus state);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void RegisterTab(nint hwndTab, nint hwndMdi);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void UnregisterTab(nint hwndTab);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void SetTabOrder(nint hwndTab, nint hwndInsertBefore);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void SetTabActive(nint hwndTab, nint hwndMdi, uint reserved);

		/// <summary>
		/// Returns the HRESULT instead of throwing, so callers must check the result themselves.
		/// The button count must not exceed the length of the array.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		HResult ThumbBarAddButtons(nint hwnd, uint buttonCount, [MarshalAs(UnmanagedType.LPArray)] ThumbButton[] buttons);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		HResult ThumbBarUpdateButtons(nint hwnd, uint buttonCount, [MarshalAs(UnmanagedType.LPArray)] ThumbButton[] buttons);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void ThumbBarSetImageList(nint hwnd, nint imageList);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void SetOverlayIcon(nint hwnd, nint icon, [MarshalAs(UnmanagedType.LPWStr)] string description);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void SetThumbnailTooltip(nint hwnd, [MarshalAs(UnmanagedType.LPWStr)] string tip);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void SetThumbnailClip(nint hwnd, nint clip);

		/// <summary>
		/// This method has no PreserveSig, so a failure HRESULT is raised as a COMException.
		/// </summary>
		void SetTabProperties(nint hwndTab, SetTabPropertiesOption flags);
	}
	public interface IPathItem
	{
		string Path { get; set; }
	}
	[ComImport]
	[Guid("5632B1A4-E38A-400A-928A-D4CD63230295")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IObjectCollection
	{
		/// <summary>
		/// In COM this interface extends IObjectArray. .NET interface inheritance does not add
		/// vtable slots, so the two base methods are declared again here and must stay first, in
		/// this order.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		void GetCount(out uint count);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void GetAt(uint index, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object item);

		/// <summary>
		/// Methods without PreserveSig turn a failure HRESULT into an exception.
		/// </summary>
		void AddObject([MarshalAs(UnmanagedType.Interface)] object item);

		void AddFromArray([MarshalAs(UnmanagedType.Interface)] IObjectArray source);

		void RemoveObjectAt(uint index);

		void Clear();
	}
	[ComImport]
	[Guid("92CA9DCD-5622-4BBA-A805-5E9F541BD8C9")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IObjectArray
	{
		void GetCount(out uint count);

		void GetAt(uint index, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object item);
	}
	[ComImport]
	[Guid("6332DEBF-87B5-4670-90C0-5E57B408A49E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface ICustomDestinationList
	{
		void SetAppId([MarshalAs(UnmanagedType.LPWStr)] string appId);

		/// <summary>
		/// The result comes back as an HRESULT and is not thrown. maxSlots and removedItems are
		/// only meaningful when that result signals success.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		HResult BeginList(out uint maxSlots, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object removedItems);

		/// <summary>
		/// A failure here, for example when the category is refused, is returned as an HRESULT and
		/// not thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		HResult AppendCategory([MarshalAs(UnmanagedType.LPWStr)] string category, [MarshalAs(UnmanagedType.Interface)] IObjectArray items);

		/// <summary>
		/// The enum is marshalled as a 32-bit signed value, whatever its declared underlying type.
		/// </summary>
		void AppendKnownCategory([MarshalAs(UnmanagedType.I4)] KnownDestinationCategory category);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		HResult AddUserTasks([MarshalAs(UnmanagedType.Interface)] IObjectArray tasks);

		/// <summary>
		/// Changes made since BeginList become visible only after this call.
		/// </summary>
		void CommitList();

		void GetRemovedDestinations(ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object removedItems);

		void DeleteList([MarshalAs(UnmanagedType.LPWStr)] string appId);

		/// <summary>
		/// Drops the list built since BeginList without committing it.
		/// </summary>
		void AbortList();
	}
	internal enum ThumbButtonMask
	{
		Icon = 2
	}
}
namespace Dialogs
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("36116642-D713-4B97-9B83-7484A9D00433")]
	internal interface IFileDialogControlEvents
	{
		/// <summary>
		/// InternalCall on a ComImport interface makes the runtime dispatch the call through the
		/// COM vtable. No managed body exists or is needed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnItemSelected([In][MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc, [In] int dwIDCtl, [In] int dwIDItem);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnButtonClicked([In][MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc, [In] int dwIDCtl);

		/// <summary>
		/// Without a MarshalAs attribute, bool crosses as a 4-byte Win32 BOOL, which matches the
		/// native signature.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCheckButtonToggled([In][MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc, [In] int dwIDCtl, [In] bool bChecked);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnControlActivating([In][MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc, [In] int dwIDCtl);
	}
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("D57C7288-D4AD-4768-BE02-9D969532D960")]
	internal interface IFileOpenDialog : IFileDialog, IModalWindow
	{
		/// <summary>
		/// The slots start with the method of the root base interface, so Show has to stay first.
		/// PreserveSig returns the HRESULT, so a cancelled dialog comes back as a failure code and
		/// does not throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		int Show([In] nint parent);

		/// <summary>
		/// rgFilterSpec is passed by reference as the first element of an array. cFileTypes must
		/// not exceed the number of elements that follow it in memory.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFileTypes([In] uint cFileTypes, [In] ref FilterSpec rgFilterSpec);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFileTypeIndex([In] uint iFileType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFileTypeIndex(out uint piFileType);

		/// <summary>
		/// Keep the returned cookie. Unadvise needs the same value to detach the handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Advise([In][MarshalAs(UnmanagedType.Interface)] IFileDialogEvents pfde, out uint pdwCookie);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Unadvise([In] uint dwCookie);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetOptions([In] FileOpenOptions fos);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetOptions(out FileOpenOptions pfos);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDefaultFolder([In][MarshalAs(UnmanagedType.Interface)] IShellItem psi);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFolder([In][MarshalAs(UnmanagedType.Interface)] IShellItem psi);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFolder([MarshalAs(UnmanagedType.Interface)] out IShellItem ppsi);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetCurrentSelection([MarshalAs(UnmanagedType.Interface)] out IShellItem ppsi);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFileName([In][MarshalAs(UnmanagedType.LPWStr)] string pszName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFileName([MarshalAs(UnmanagedType.LPWStr)] out string pszName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetTitle([In][MarshalAs(UnmanagedType.LPWStr)] string pszTitle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetOkButtonLabel([In][MarshalAs(UnmanagedType.LPWStr)] string pszText);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFileNameLabel([In][MarshalAs(UnmanagedType.LPWStr)] string pszLabel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetResult([MarshalAs(UnmanagedType.Interface)] out IShellItem ppsi);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddPlace([In][MarshalAs(UnmanagedType.Interface)] IShellItem psi, FileDialogAddPlace fdap);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDefaultExtension([In][MarshalAs(UnmanagedType.LPWStr)] string pszDefaultExtension);

		/// <summary>
		/// MarshalAs Error passes the HRESULT through unchanged to the dialog as its close reason.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Close([MarshalAs(UnmanagedType.Error)] int hr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetClientGuid([In] ref Guid guid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearClientData();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFilter([MarshalAs(UnmanagedType.Interface)] nint pFilter);

		/// <summary>
		/// The two methods below belong to the open dialog and follow every inherited slot. They
		/// stay last so the base slots keep their positions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetResults([MarshalAs(UnmanagedType.Interface)] out IShellItemArray ppenum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetSelectedItems([MarshalAs(UnmanagedType.Interface)] out IShellItemArray ppsai);
	}
}
