/// <summary>
/// The states of a fight's stage, one per StageState* class; StageStateMachine maps each value to
/// its state. SceneOpen, the placeholder used while the scene loads, comes first.
/// </summary>
public enum StageState
{
    SceneOpen,
    BattleDialogue,
    GameStartIntro,
    Action,
    CameraIntro,
    CameraOutro,
    Idle,
    Standby,
    GameOver,
    UpdateSpeeds,
}
