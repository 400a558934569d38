/*
 * Creates one compose, one battle and one send-gift click event, each carrying the Friend acted
 * on. It hands them out only through explicit IFriendEventDispatcher members, so callers must hold
 * the interface type, and every holder shares the same listener lists.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class FriendEventDispatcher : IFriendEventDispatcher
	{
		private ComposeClickedEvent _onComposeClicked = new ComposeClickedEvent();
		private BattleClickedEvent _onBattleClicked = new BattleClickedEvent();
		private SendGiftClickedEvent _onSendGiftClicked = new SendGiftClickedEvent();
		
		ComposeClickedEvent IFriendEventDispatcher.OnComposeClicked { get { return _onComposeClicked; } }
		BattleClickedEvent IFriendEventDispatcher.OnBattleClicked { get { return _onBattleClicked; } }
		SendGiftClickedEvent IFriendEventDispatcher.OnSendGiftClicked { get { return _onSendGiftClicked; } }
	}
}
