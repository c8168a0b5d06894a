namespace Downloader.Core
{
    /// <summary>
    /// The form that a register value is held in: one byte of an area, or an int value.
    /// </summary>
    public enum RegisterFormat
    {
        Byte,
        Int
    }
}
