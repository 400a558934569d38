/*
 * Plain data holder pairing a store service result with a reward item and an error code.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Store
{
    public class StoreServiceResultInfo
    {
        public StoreServiceResult Result;
        public RewardItem RewardItem;
        public int ErrorCode;
    }
}
