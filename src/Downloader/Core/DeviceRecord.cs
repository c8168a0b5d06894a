/*
 * Holds five untyped fields describing a device, with no behaviour beyond default construction.
 */
namespace Downloader.Core
{
    using System;
    using System.Runtime.CompilerServices;

    public class DeviceRecord
    {
        public object Id;
        public object Name;
        public object Type;
        public object Version;
        public object Status;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceRecord()
        {
        }
    }
}
