/*
 * Declares paired open and close UnityEvent types for the four message-box tabs. Opening the feed
 * or the friend list passes its items, compose passes a Friend and a ComposeType, and gifting
 * passes a Friend.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class OpenFeedEvent : UnityEvent<IEnumerable<Message>> { }
	public class CloseFeedEvent : UnityEvent { }
	
	public class OpenFriendListEvent : UnityEvent<IEnumerable<Friend>> { }
	public class CloseFriendListEvent : UnityEvent { }
	
	public class OpenComposeEvent : UnityEvent<Friend, ComposeType> { }
	public class CloseComposeEvent : UnityEvent { }
	
	public class OpenGiftingEvent : UnityEvent<Friend> { }
	public class CloseGiftingEvent : UnityEvent { }
}
