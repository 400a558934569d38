/*
 * Builds one friend item view per friend in a grid when the tab dispatcher raises its
 * open-friend-list event, and destroys them all on its close event. The _opened flag limits
 * population to once per open: further open events are ignored until Close resets it. Each view
 * receives the friend dispatcher and its friend, and the grid is repositioned after the loop.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
    public class FriendListView : MonoBehaviour, IFriendListView
    {
        [SerializeField]
        private UIGrid _grid;
        [SerializeField]
        private Transform _friendItemViewPrefab;

        private ITabSelectionEventDispatcher _tabEventDispatcher;
        private IFriendEventDispatcher _friendEventDispatcher;
        private List<FriendItemView> _friendViews = new List<FriendItemView>();
        /// <summary>
        /// True from a populate until the next Close.
        /// </summary>
        private bool _opened = false;

        ITabSelectionEventDispatcher IFriendListView.TabEventDispatcher
        {
            get { return _tabEventDispatcher; }
            set
            {
                _tabEventDispatcher = value;
                _tabEventDispatcher.OnOpenFriendList.AddListener(PopulateFriends);
                _tabEventDispatcher.OnCloseFriendList.AddListener(Close);
            }
        }

        IFriendEventDispatcher IFriendListView.FriendEventDispatcher
        {
            get { return _friendEventDispatcher; }
            set { _friendEventDispatcher = value; }
        }

        private void OnDestroy()
        {
            if(_tabEventDispatcher != null)
            {
                _tabEventDispatcher.OnOpenFriendList.RemoveListener(PopulateFriends);
                _tabEventDispatcher.OnCloseFriendList.RemoveListener(Close);
            }
        }

        private void PopulateFriends(IEnumerable<Friend> friends)
        {
            // Skips repeat opens so the list is not filled twice with duplicate rows.
            if (_opened)
                return;
            _opened = true;
            gameObject.SetActive(true);
            foreach (var friend in friends)
            {
                Transform friendViewGo = Instantiate(_friendItemViewPrefab) as Transform;
                friendViewGo.ReParent(_grid.transform);
                var friendView = friendViewGo.GetComponent<FriendItemView>();
                ((IFriendItemView)friendView).FriendEventDispatcher = _friendEventDispatcher;
                ((IFriendItemView)friendView).Friend = friend;
                // Kept so Close can destroy every created view.
                _friendViews.Add(friendView);
            }
            _grid.Reposition();
        }

        private void Close()
        {
            // Reset first so the next open event populates again.
            _opened = false;
            foreach (var friendView in _friendViews)
            {
                Destroy(friendView.gameObject);
            }
            _friendViews.Clear();
            gameObject.SetActive(false);
        }
    }
}
