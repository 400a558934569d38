/// <summary>
/// The world map's full-screen menus, one per main menu button; None when no menu is open.
/// </summary>
public enum MenuType
{
    None,
    WorldOverview,
    Crew,
    Loot,
    Bounties,
    Inbox
}
