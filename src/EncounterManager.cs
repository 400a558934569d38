using System;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

/// <summary>
/// Reports the fight that just ended (DataManager's LastGameResult) to the server: a multiplayer
/// battle with its outcome, any other encounter with its star rating. Both send the doubloons and
/// stones won with exotic tiles.
/// </summary>
public class EncounterManager
{
    private static EncounterManager _instance;

    public static EncounterManager Instance
    {
        get { return _instance ?? (_instance = new EncounterManager()); }
    }

    public void EndEncounter(Action<EncounterServiceResult, EncounterEndResult> onComplete)
    {
        EncounterCompletedResult result = DataManager.Instance.LastGameResult;
        Currency bonus = new Currency();
        bonus.Doubloons = result.BonusGoldAmount;
        bonus.Stones = result.BonusStoneAmount;

        IEncounterService service = ServiceLocator.Get<IEncounterService>();
        if (result.Encounter.Type == QuestType.Multiplayer)
        {
            service.EndMultiplayerEncounter(result.Encounter, result.Victory == GameResult.Victory, bonus, onComplete);
        }
        else
        {
            service.EndEncounter(bonus, result.Rating, onComplete);
        }
    }
}
