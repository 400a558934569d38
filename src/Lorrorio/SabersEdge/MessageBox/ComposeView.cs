/*
 * Shows a compose panel for writing a text message or choosing a gift for one friend. The tab
 * dispatcher assigned through the interface drives it: its open-compose event calls Open with the
 * friend and compose type, and its close-compose event calls Close. Open builds a single friend
 * item view under the anchor and hands it the friend dispatcher, so that dispatcher should be
 * assigned before the first Open. Sending reads the input text and raises the message-sent event
 * with the friend that Open stored.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
    public class ComposeView : MonoBehaviour, IComposeView
    {
        [SerializeField]
        private UIInput _inputField;
        [SerializeField]
        private Transform _friendViewAnchor;
        [SerializeField]
        private Transform _friendItemViewPrefab;
        [SerializeField]
        private GameObject _messageRoot;
        [SerializeField]
        private GameObject _giftRoot;
        [SerializeField]
        private UIInventoryListComponent _inventoryList;
        [SerializeField]
        private UIGridColumnByRatio _gridRatio;

        private Friend _friend;
        private FriendItemView _friendView;
        private IMessageDataEventDispatcher _messageDataEventDispatcher;
        private ITabSelectionEventDispatcher _tabEventDispatcher;
        private IFriendEventDispatcher _friendEventDispatcher;
        private ComposeType _composeType;

        IMessageDataEventDispatcher IComposeView.MessageDataEventDispatcher
        {
            get { return _messageDataEventDispatcher; }
            set
            {
                _messageDataEventDispatcher = value;
            }
        }

        ITabSelectionEventDispatcher IComposeView.TabEventDispatcher
        {
            get { return _tabEventDispatcher; }
            set
            {
                _tabEventDispatcher = value;
                // The view reacts to tab events only after this dispatcher is assigned; OnDestroy
                // removes these same two listeners.
                _tabEventDispatcher.OnOpenCompose.AddListener(Open);
                _tabEventDispatcher.OnCloseCompose.AddListener(Close);
            }
        }

        IFriendEventDispatcher IComposeView.FriendEventDispatcher
        {
            get { return _friendEventDispatcher; }

            set
            {
                _friendEventDispatcher = value;
            }
        }

        private void OnDestroy()
        {
            // Covers a view destroyed before any tab dispatcher was assigned.
            if (_tabEventDispatcher != null)
            {
                _tabEventDispatcher.OnOpenCompose.RemoveListener(Open);
                _tabEventDispatcher.OnCloseCompose.RemoveListener(Close);
            }
        }

        public void OnSendClicked()
        {
            var message = _inputField.value;
            // _friend is whatever the last Open stored; before any Open it is still null.
            _messageDataEventDispatcher.OnMessageSent.Invoke(_friend, message);
        }

        private void Open(Friend friend, ComposeType type)
        {
            gameObject.SetActive(true);
            
            _composeType = type;
            _inputField.value = string.Empty;

            // The previous friend view is destroyed first, so only one stays under the anchor
            // across repeated opens.
            if (_friendView != null)
            {
                Destroy(_friendView.gameObject);
                _friendView = null;
            }
            _friend = friend;
            Transform friendViewGo = Instantiate(_friendItemViewPrefab) as Transform;
            friendViewGo.ReParent(_friendViewAnchor);
            _friendView = friendViewGo.GetComponent<FriendItemView>();
            ((IFriendItemView)_friendView).FriendEventDispatcher = _friendEventDispatcher;
            ((IFriendItemView)_friendView).Friend = friend;

            // Text shows only the message root and Gift shows only the gift root; any other
            // compose type hides both.
            _messageRoot.SetActive(_composeType == ComposeType.Text);
            _giftRoot.SetActive(_composeType == ComposeType.Gift);
        }

        private void OnGiftSelected(UIInventoryListItemComponent itemComponent)
        {
            var gift = itemComponent.Gear;
            _messageDataEventDispatcher.OnGiftSent.Invoke(_friend, gift);
        }

        private void Close()
        {
            if (_friendView != null)
            {
                Destroy(_friendView.gameObject);
                _friendView = null;
            }
            gameObject.SetActive(false);
        }
    }
}
