/*
 * Event data for tabbed thumbnails that carries either a native window handle or a WPF UIElement,
 * depending on which constructor built it. The other member keeps its default, IntPtr.Zero or
 * null. The setters are private, so outside code cannot change either value after construction.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Taskbar
{
	public class TabbedThumbnailEventArgs : EventArgs
	{
		/// <summary>
		/// IntPtr.Zero when the instance was built from a UIElement.
		/// </summary>
		private IntPtr windowHandle;

		/// <summary>
		/// Null when the instance was built from a window handle.
		/// </summary>
		private UIElement windowsElement;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TabbedThumbnailEventArgs(IntPtr handle)
		{
			SetWindowHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TabbedThumbnailEventArgs(UIElement element)
		{
			SetWindowsElement(element);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public IntPtr GetWindowHandle()
		{
			return windowHandle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		private void SetWindowHandle(IntPtr value)
		{
			windowHandle = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public UIElement GetWindowsElement()
		{
			return windowsElement;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		private void SetWindowsElement(UIElement value)
		{
			windowsElement = value;
		}
	}
}
