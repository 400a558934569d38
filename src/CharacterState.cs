/// <summary>
/// The states of a fighter, one per CharacterState* class; CharacterStateMachine maps each value to
/// its state. A new character starts in Idle.
/// </summary>
public enum CharacterState
{
    Idle,
    Attacked,
    Attacking,
    Casting,
    Defeated,
    Defending,
    Moving,
    SwitchingWeapon,
    ActionPreparation,
}
