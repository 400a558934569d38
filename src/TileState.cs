/// <summary>
/// The states of a tile, one per TileState* class; TileStateMachine maps each value to its state.
/// A new tile starts in Idle.
/// </summary>
public enum TileState
{
    Idle,
    Disabling,
    Disabled,
    Enabling,
    Dropping,
    Generated,
    EdgeGroupIdle,
    Connecting,
    Connected,
    Consuming,
    Disconnecting,
    EdgeGroupConnected,
    Blocked,
}
