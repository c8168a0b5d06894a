/*
 * Holds lot details as public string fields. QUANTITY, passCount and failCount are text too, so
 * they need parsing before any arithmetic.
 */
namespace Downloader
{
    using System.Runtime.CompilerServices;

    public class MesTormelorLotData
    {
        public string LOT_NAME;
        public string QUANTITY;
        public string MODEL_NO;
        public string LOT_TYPE;
        public string PRIORITY;
        public string PRODUCT_DESC;
        public string CUSTOMER_CODE;
        public string routeName;
        public string passCount;
        public string failCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MesTormelorLotData()
        {
        }
    }
}
