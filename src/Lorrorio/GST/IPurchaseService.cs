using System;
using System.Collections.Generic;
using Lorrorio.IAP;

namespace Lorrorio.GST
{
    /// <summary>
    /// A platform store's billing: every result comes back through the callback.
    /// </summary>
    public interface IPurchaseService
    {
        void Initialize(Action<ResultStatus> onComplete);

        /// <summary>
        /// The store's products among skus, and the purchases the store still holds (not consumed).
        /// </summary>
        void QueryInventory(string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete);

        void Purchase(string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "");

        /// <summary>
        /// Uses up a bought consumable so it can be bought again.
        /// </summary>
        void ConsumeProduct(string sku, Action<ResultStatus, PurchaseInfo> onComplete);
    }
}
