/*
 * Declares the UnityEvent types that carry message data between views, notifier and controller:
 * fetched lists, outgoing text and gifts, delete and claim requests, and their results.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class GetMessagesEvent : UnityEvent<IEnumerable<Message>> { }
	
	public class SendMessageEvent : UnityEvent<Friend, string>
	{
		
	}
	
	public class SendGiftEvent : UnityEvent<Friend, Gear> { }
	public class DeleteMessageEvent : UnityEvent<Message> { }
	public class ClaimMessageGiftEvent : UnityEvent<Message> { }
	/// <summary>
	/// The bool is true only when the claim request succeeded.
	/// </summary>
	public class GiftClaimedResponseEvent : UnityEvent<Message, bool> { }
	public class MessageUpdatedEvent : UnityEvent<Message> { }
}
