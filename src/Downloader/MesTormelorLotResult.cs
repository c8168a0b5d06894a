/*
 * Wraps a numeric state and a message around a nested MesTormelorLotData, which stays null unless
 * set.
 */
namespace Downloader
{
    using System.Runtime.CompilerServices;

    public class MesTormelorLotResult
    {
        public int state;
        public string msg;
        public MesTormelorLotData data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MesTormelorLotResult()
        {
        }
    }
}
