namespace Lorrorio.SabersEdge.MessageBox
{
	/// <summary>
	/// Carries the feed's clicks (message, reply, fight, claim) and the open, input blocker and
	/// waiting states between the feed views and the message box controller. Each event is created
	/// once, so listeners added by any holder of the dispatcher stay attached.
	/// </summary>
	public class FeedEventDispatcher : IFeedEventDispatcher
	{
		private MessageClickedEvent _onMessageClicked = new MessageClickedEvent();
		private ReplyClickedEvent _onReplyClicked = new ReplyClickedEvent();
		private FightClickedEvent _onFightClicked = new FightClickedEvent();
		private ClaimClickedEvent _onClaimClicked = new ClaimClickedEvent();
		private MessageOpenEvent _onMessageOpen = new MessageOpenEvent();
		private EnableInputBlockerEvent _onEnableInputBlocker = new EnableInputBlockerEvent();
		private MessageWaitingResponseEvent _onMessageWaitingResponse = new MessageWaitingResponseEvent();

		MessageClickedEvent IFeedEventDispatcher.OnMessageClicked { get { return _onMessageClicked; } }
		ReplyClickedEvent IFeedEventDispatcher.OnReplyClicked { get { return _onReplyClicked; } }
		FightClickedEvent IFeedEventDispatcher.OnFightClicked { get { return _onFightClicked; } }
		ClaimClickedEvent IFeedEventDispatcher.OnClaimClicked { get { return _onClaimClicked; } }
		MessageOpenEvent IFeedEventDispatcher.OnMessageOpen { get { return _onMessageOpen; } }
		EnableInputBlockerEvent IFeedEventDispatcher.OnEnableInputBlocker { get { return _onEnableInputBlocker; } }
		MessageWaitingResponseEvent IFeedEventDispatcher.OnMessageWaitingResponse { get { return _onMessageWaitingResponse; } }
	}
}
