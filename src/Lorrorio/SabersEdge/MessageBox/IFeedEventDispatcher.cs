/*
 * Declares a distinct UnityEvent subclass for each feed signal, so each signal has its own type
 * and payload.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class MessageClickedEvent : UnityEvent<Message> { }
	public class ReplyClickedEvent : UnityEvent<Message> { }
	public class FightClickedEvent : UnityEvent<Message> { }
	public class ClaimClickedEvent : UnityEvent<Message> { }
	
	public class MessageOpenEvent : UnityEvent<Message> { }
	public class EnableInputBlockerEvent : UnityEvent<bool> { }
	/// <summary>
	/// MessageBoxController raises this with true before a read request and with false once the
	/// reply arrives.
	/// </summary>
	public class MessageWaitingResponseEvent : UnityEvent<Message, bool> { }
	public class StartFightEvent : UnityEvent<Friend> { }
}
