namespace Downloader.Core
{
    /// <summary>
    /// The owner that a DeviceConnection is created for.
    /// </summary>
    public class ConnectionOwner
    {
    }
}
