using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

public class RetreiveDailyRewardsBootStep : BaseBootStep
{
    private bool _done;

    /// <summary>
    /// Skipped for new accounts and for players who have not finished the daily tutorial. Otherwise
    /// it waits for the server reply, whether that reply succeeds or fails.
    /// </summary>
    public override IEnumerator Run()
    {
        var inFirstPlay = !DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains((int)TutorialId.Daily);
        //Some players are in their first play session and have a daily bonus, if we happened to restart game, we don't want to show them the daily bonus
        if(!DataManager.Instance.Account.Is_new && !inFirstPlay)
        {
            // The hold currency for this session
            var currentCurrency = DataManager.Instance.CurrentPlayer.Inventory.Currency;


            ServiceLocator.Get<IGameLogicService>().RetrieveDailyReward((result, day, rewardLastClaimed, currency) =>
            {
                if (result == GameLogicResult.Success)
                {
                    DataManager.Instance.CurrentPlayer.LastDailyRewardIndex = day;
                    DataManager.Instance.CurrentPlayer.DailyRewardLastClaimed = rewardLastClaimed;

                    var worldEventListener = RegisterComponent.GetComponent<UIWorldMapEventListener>("UIWorldMapEventListener");
                    if(worldEventListener != null)
                    {   
                        //so we dont see the +1 $ promotion float up
                        Messenger.Default.Send<OnHoldCurrencyUpdateEvent>(new OnHoldCurrencyUpdateEvent(true, currentCurrency));

                        worldEventListener.SetDailyRewardDayToShow(day);
                    }
                }

                _done = true;
            });

            while(!_done)
            {
                yield return null;
            }
        }
    }
}
