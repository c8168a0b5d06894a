/*
 * Carries the sn and mac strings as public fields, with no logic.
 */
namespace Downloader
{
    using System.Runtime.CompilerServices;

    public class MesTormelorInfo
    {
        public string sn;
        public string mac;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MesTormelorInfo()
        {
        }
    }
}
