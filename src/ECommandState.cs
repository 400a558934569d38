/// <summary>
/// Life cycle of a command. A new command is both Pending (waiting in its group, as CommandManager
/// looks for it) and Initialized (ready for Execute), so the two names share one value.
/// </summary>
public enum ECommandState
{
    Initialized,
    Pending = Initialized,
    Started,
    Completed,
    Destroyed,
}
