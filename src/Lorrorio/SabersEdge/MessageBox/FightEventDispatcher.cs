namespace Lorrorio.SabersEdge.MessageBox
{
	/// <summary>
	/// Carries the request to start a fight against a friend from the feed to the controller.
	/// </summary>
	public class FightEventDispatcher : IFightEventDispatcher
	{
		private StartFightEvent _onStartFight = new StartFightEvent();

		StartFightEvent IFightEventDispatcher.OnStartFight { get { return _onStartFight; } }
	}
}
