/*
 * Creates one event of each message-data type when constructed and returns that same instance from
 * each explicit interface property. Every holder of this dispatcher therefore shares the same
 * listener lists, and listeners persist for the dispatcher's lifetime.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class MessageDataEventDispatcher : IMessageDataEventDispatcher
	{
		/// <summary>
		/// Raised by MessageBoxController with its cached list after each successful fetch.
		/// </summary>
		private GetMessagesEvent _onMessagesReceived = new GetMessagesEvent();
		/// <summary>
		/// MessageBoxController subscribes to this, to OnGiftSent, OnMessageDeleted and
		/// OnClaimMessageGift when the dispatcher is assigned to it.
		/// </summary>
		private SendMessageEvent _onMessageSent = new SendMessageEvent();
		private SendGiftEvent _onGiftSent = new SendGiftEvent();
		private DeleteMessageEvent _onMessageDeleted = new DeleteMessageEvent();
		private ClaimMessageGiftEvent _onClaimMessageGift = new ClaimMessageGiftEvent();
		private GiftClaimedResponseEvent _onMessageGiftClaimedResponse = new GiftClaimedResponseEvent();
		/// <summary>
		/// Raised with the server's copy after a successful read or claim.
		/// </summary>
		private MessageUpdatedEvent _onMessageUpdated = new MessageUpdatedEvent();

		GetMessagesEvent IMessageDataEventDispatcher.OnMessagesReceived { get { return _onMessagesReceived; } }
		SendMessageEvent IMessageDataEventDispatcher.OnMessageSent { get { return _onMessageSent; } }
		SendGiftEvent IMessageDataEventDispatcher.OnGiftSent { get { return _onGiftSent; } }
		DeleteMessageEvent IMessageDataEventDispatcher.OnMessageDeleted { get { return _onMessageDeleted; } }
		ClaimMessageGiftEvent IMessageDataEventDispatcher.OnClaimMessageGift { get { return _onClaimMessageGift; } }
		GiftClaimedResponseEvent IMessageDataEventDispatcher.OnMessageGiftClaimedResponse { get { return _onMessageGiftClaimedResponse; } }
		MessageUpdatedEvent IMessageDataEventDispatcher.OnMessageUpdated { get { return _onMessageUpdated; } }
	}
}
