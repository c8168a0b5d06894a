namespace Downloader.Core
{
    internal static class NativeConstants
    {
        /// <summary>
        /// The result code that SHGetStockIconInfo returns.
        /// </summary>
        internal enum HResult
        {
        }
    }

    internal enum StockIconIdentifier
    {
    }
}
