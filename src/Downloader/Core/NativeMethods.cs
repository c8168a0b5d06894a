/*
 * Declares the Shell32 stock icon query, its option flag and the sequential Unicode struct it
 * fills in place, so managed code can pass one struct by reference and read back the icon handle,
 * image indices and path.
 */
namespace Downloader.Core
{
    using System;
    using System.Runtime.InteropServices;

    internal static class NativeMethods
    {
        /// <summary>
        /// Failure is reported only through the returned HResult, so no last-error value is
        /// captured.
        /// </summary>
        [DllImport("Shell32.dll", EntryPoint = "SHGetStockIconInfo", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = false)]
        internal static extern NativeConstants.HResult SHGetStockIconInfo([In] StockIconIdentifier identifier, [In] NativeMethods.StockIconOptions flags, [In, Out] ref NativeMethods.StockIconInfo info);

        [Flags]
        internal enum StockIconOptions
        {
            Selected = 0x00010000,
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct StockIconInfo
        {
            /// <summary>
            /// The Win32 call expects this to hold the struct's byte size before the call.
            /// </summary>
            internal uint StructureSize;
            internal IntPtr Handle;
            internal int SystemImageIndex;
            internal int IconIndex;
            /// <summary>
            /// Maximum number of characters for resource name.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal String Path;
        }
    }
}
