using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a character to another cell of its side. When the cell holds another character, the two
/// swap places. The cells are updated at the start and the command completes once every walk has
/// arrived.
/// </summary>
public class MoveCommand : BaseCommand
{
    private const float kMoveSpeed = 6f;

    private readonly BoardCell _destinationCell;
    private readonly List<CharacterMove> _moves = new List<CharacterMove>();
    private readonly List<CharacterComponent> _movedCharacters = new List<CharacterComponent>();

    /// <summary>
    /// Moves one cell along the direction's board vector (x along the columns, y along the rows).
    /// </summary>
    public MoveCommand(CharacterComponent character, EDirection direction) : base(character)
    {
        BoardCell cell = _stageManager.GameBoard.GetCellByContent(character);
        _destinationCell = _stageManager.GameBoard.GetCellByPosition(cell.Column + (int)direction.Vector.x, cell.Row + (int)direction.Vector.y);
    }

    public MoveCommand(CharacterComponent character, BoardCell targetCell) : base(character)
    {
        _destinationCell = targetCell;
    }

    protected override void PopulateCustomTarget()
    {
    }

    protected override void OnCommandStart()
    {
        BoardCell originCell = _stageManager.GameBoard.GetCellByContent(_character);
        CharacterComponent other = _destinationCell.Content as CharacterComponent;

        _destinationCell.Content = _character;
        originCell.Content = other;

        StartMove(_character, originCell, _destinationCell);
        if (other != null)
        {
            StartMove(other, _destinationCell, originCell);
        }
    }

    private void StartMove(CharacterComponent character, BoardCell from, BoardCell to)
    {
        character.OnMoveStarted();
        CharacterMove move = new CharacterMove(character, CharacterMove.AnimMoveTrigger.IMMEDIATE, from.transform.position, to.transform.position, kMoveSpeed);
        move.Start();
        _moves.Add(move);
        _movedCharacters.Add(character);
    }

    public override void Update()
    {
        base.Update();

        if (_moves.Count == 0)
        {
            return;
        }

        foreach (CharacterMove move in _moves)
        {
            move.Update();
        }

        if (_moves.TrueForAll(m => m.Completed))
        {
            _moves.Clear();
            foreach (CharacterComponent character in _movedCharacters)
            {
                character.OnMoveCompleted(CharacterState.Moving);
            }
            OnCommandCompleted();
        }
    }
}
