using System.Collections;

/// <summary>
/// Exotic extra action: the character whose face dropped the tile takes the next turn.
/// </summary>
public class ExtraActionCommand : BaseExoticCommand
{
    public ExtraActionCommand(CharacterComponent character) : base(character)
    {
    }

    protected override void OnCommandStart()
    {
        if (!_character.IsDefeated())
        {
            new Lorrorio.Core.Task(TakeTheNextTurn(), true);
        }
        SpawnFX("Prefab_FX_Exotic_ExtraAction", "UI_InGame_Exotic_ExtraAction");
    }

    /// <summary>
    /// Once the turn ends, StageStateUpdateSpeeds sets the acting character's speed back to 0 and picks the next; the
    /// turn is then handed to this character, his speed bar full, and the one picked acts after him.
    /// </summary>
    private IEnumerator TakeTheNextTurn()
    {
        while (_stageManager.CurrentStageState != StageState.UpdateSpeeds && !_stageManager.IsGameOver)
        {
            yield return null;
        }
        if (!_stageManager.IsGameOver && !_character.IsDefeated())
        {
            _stageManager.PlayerManager.CurrentCharacter = _character;
            _character.Character.CurrentSpeed = DataManager.Instance.GameConfiguration.CharacterConfiguration.CharacterSpeedMax;
            _character.HealthComponent.CharacterHUD.UpdateSpeed(true);
        }
    }
}
