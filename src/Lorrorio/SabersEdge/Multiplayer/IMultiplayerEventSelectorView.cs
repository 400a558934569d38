namespace Lorrorio.SabersEdge.Multiplayer
{
	/// <summary>
	/// Marks the multiplayer event selector view; it has no members.
	/// </summary>
	public interface IMultiplayerEventSelectorView
	{
	}
}
