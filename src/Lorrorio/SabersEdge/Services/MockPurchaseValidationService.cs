/*
 * Skips any store or backend check and grants the item's reward directly through the game logic
 * service obtained from ServiceLocator. The info argument is never read.
 */
using System;
using Lorrorio.IAP;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Services
{
    public class MockPurchaseValidationService : IPurchaseValidationService
    {
        void IPurchaseValidationService.Validate(PurchaseInfo info, IAPItem item, Action<PurchaseValidationResult, RewardItem> onComplete)
        {
            IGameLogicService gl = ServiceLocator.Get<IGameLogicService>();
            gl.ClaimReward(item.RewardId, (result, rewardItem)=> {
                // Any game logic result other than Success becomes Error, with no reward.
                if (result == GameLogicResult.Success)
                {
                    onComplete(PurchaseValidationResult.Success, rewardItem);
                }
                else
                {
                    onComplete(PurchaseValidationResult.Error, null);
                }
            });
        }
    }
}
