using System.Linq;
using UnityEngine;

/// <summary>
/// A reinforcement tile was matched on the character's face: the opponent's next reinforcement
/// leaves the bench, walks to a free cell of its side (front row first) and joins the AI squad. The
/// command completes when it arrives, or at once when the bench or the side has no room.
/// </summary>
public class ReinforcementJoinCommand : BaseCommand
{
    private const float kMoveSpeed = 6f;

    private CharacterComponent _reinforcement;
    private CharacterMove _move;

    public ReinforcementJoinCommand(CharacterComponent character) : base(character)
    {
        // A reinforcement may join after the last enemy on the board fell.
        _executeIfAllEnemyDefeated = true;
    }

    protected override void PopulateCustomTarget()
    {
    }

    protected override void OnCommandStart()
    {
        Lorrorio.SabersEdge.AIPlayer aiPlayer = DataManager.Instance.AIPlayer;
        BoardCell cell = _stageManager.GameBoard.GetEmptyCellsByPlayerName(aiPlayer.Id, EBoardCellType.Null)
            .OrderBy(c => c.Type == EBoardCellType.RegularFront ? 0 : 1)
            .FirstOrDefault();
        _reinforcement = cell != null ? _stageManager.PlayerManager.GetNextReinforcement() : null;
        if (_reinforcement == null)
        {
            OnCommandCompleted();
            return;
        }

        cell.Content = _reinforcement;
        _reinforcement.gameObject.SetActive(true);

        Vector3 origin = _reinforcement.transform.position;
        Vector3 destination = cell.transform.position;
        // Walks toward the cell, then faces the player's side like the starting squad.
        _move = new CharacterMove(_reinforcement, CharacterMove.AnimMoveTrigger.IMMEDIATE, origin, destination, kMoveSpeed,
            Quaternion.LookRotation(new Vector3(-1, 0, 0)), Quaternion.LookRotation(destination - origin));
        _move.Start();

        _stageManager.PlayerManager.UpdateAICharacterList(_reinforcement);
        aiPlayer.ReinforcementJoin(_reinforcement);
        _stageManager.GridManager.GridComponent.UpdateReinforcementsPanel();
    }

    public override void Update()
    {
        base.Update();

        if (_move != null)
        {
            _move.Update();
            if (_move.Completed)
            {
                _move = null;
                _reinforcement.OnIdle();
                OnCommandCompleted();
            }
        }
    }
}
