namespace Lorrorio.SabersEdge.MessageBox
{
	/// <summary>
	/// Carries the friend list, once retrieved, from the controller to the views.
	/// </summary>
	public class FriendDataEventDispatcher : IFriendDataEventDispatcher
	{
		private GetFriendsEvent _onFriendsRetrieved = new GetFriendsEvent();

		GetFriendsEvent IFriendDataEventDispatcher.OnFriendsRetrieved { get { return _onFriendsRetrieved; } }
	}
}
