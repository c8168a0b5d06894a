/*
 * Holds a full name and a code as public string fields, with no logic.
 */
namespace Downloader
{
    using System.Runtime.CompilerServices;

    public class MesTormelorCodeInfo
    {
        public string FullName;
        public string Code;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MesTormelorCodeInfo()
        {
        }
    }
}
