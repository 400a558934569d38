namespace Lorrorio.SabersEdge.Multiplayer
{
	/// <summary>
	/// Marks the multiplayer event popup view; it has no members.
	/// </summary>
	public interface IMultiplayerEventPopupView
	{
	}
}
