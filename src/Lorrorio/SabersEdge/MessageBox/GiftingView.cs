/*
 * Shows and hides a gifting panel in response to tab events. Assigning the tab dispatcher
 * subscribes Open and Close, and OnDestroy removes those listeners. Open activates the GameObject
 * and remembers the friend; Close deactivates it.
 */
using UnityEngine;
using UnityEngine.Events;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.MessageBox
{
    public class GiftingView : MonoBehaviour, IGiftingView
    {
        private Friend _friend;
        private IMessageDataEventDispatcher _messageDataEventDispatcher;
        private ITabSelectionEventDispatcher _tabEventDispatcher;

        IMessageDataEventDispatcher IGiftingView.MessageDataEventDispatcher { get { return _messageDataEventDispatcher; } set { _messageDataEventDispatcher = value; } }
        /// <summary>
        /// Assigning this also subscribes, so the dispatcher must be set before the panel can
        /// respond.
        /// </summary>
        ITabSelectionEventDispatcher IGiftingView.TabEventDispatcher { get { return _tabEventDispatcher; } set { _tabEventDispatcher = value; _tabEventDispatcher.OnOpenGifting.AddListener(Open); _tabEventDispatcher.OnCloseGifting.AddListener(Close); } }

        private void OnDestroy()
        {
            _tabEventDispatcher.OnOpenGifting.RemoveListener(Open);
            _tabEventDispatcher.OnCloseGifting.RemoveListener(Close);
        }

        private void Open(Friend friend)
        {
            gameObject.SetActive(true);

            // The friend stays stored after Close until the next Open replaces it.
            _friend = friend;
        }

        private void Close()
        {
            gameObject.SetActive(false);
        }
    }
}
