/*
 * Wraps an errorcode and content text around a nested MesTormelorInfo, which is null unless set.
 */
namespace Downloader
{
    using System.Runtime.CompilerServices;

    public class MesTormelorResult
    {
        public int errorcode;
        public string content;
        public MesTormelorInfo info;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MesTormelorResult()
        {
        }
    }
}
