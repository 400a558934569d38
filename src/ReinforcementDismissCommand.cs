using System.Collections;
using Lorrorio.Core;
using UnityEngine;

/// <summary>
/// A reinforcement tile dropped off the bottom of the character's face: the opponent's next
/// reinforcement leaves the bench for good and never joins the fight.
/// </summary>
public class ReinforcementDismissCommand : BaseCommand
{
    public ReinforcementDismissCommand(CharacterComponent character) : base(character)
    {
        _executeIfAllEnemyDefeated = true;
    }

    protected override void PopulateCustomTarget()
    {
    }

    protected override void OnCommandStart()
    {
        CharacterComponent reinforcement = _stageManager.PlayerManager.GetNextReinforcement();
        if (reinforcement != null)
        {
            DataManager.Instance.AIPlayer.ReinforcementDismiss(reinforcement.Character);
            reinforcement.gameObject.SetActive(false);
            _stageManager.GridManager.GridComponent.UpdateReinforcementsPanel();
        }

        new Task(CompleteAfterDelay(), true);
    }

    private IEnumerator CompleteAfterDelay()
    {
        yield return new WaitForSeconds(GameplayConfig.COMMAND_TIME);
        OnCommandCompleted();
    }
}
