/*
 * Declares the UnityEvent types for friend data: a retrieved friend list, plus compose, battle and
 * send-gift clicks that each carry one Friend.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class GetFriendsEvent : UnityEvent<IEnumerable<Friend>> { }
	public class ComposeClickedEvent : UnityEvent<Friend> { }
	public class BattleClickedEvent : UnityEvent<Friend> { }
	public class SendGiftClickedEvent : UnityEvent<Friend> { }
}
