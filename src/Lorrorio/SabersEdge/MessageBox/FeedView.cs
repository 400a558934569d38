/*
 * Fills a grid with pooled message item views when the tab dispatcher raises its open-feed event,
 * and returns them to the pool on its close-feed event. Each populate first clears the previous
 * views. It then adds Special, Survey and Subscription messages by descending Id, followed by all
 * other messages in the order given. Every view gets the feed and fight dispatchers before Init,
 * and its list position through SetIndex, before the grid is repositioned.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
    public class FeedView : MonoBehaviour, IFeedView
    {
        private ITabSelectionEventDispatcher _tabEventDispatcher;
        private IFeedEventDispatcher _feedEventDispatcher;
        private IFightEventDispatcher _fightEventDispatcher;
        private List<MessageItemView> _messageViews = new List<MessageItemView>();
        
        [SerializeField]
        private UIGrid _grid;

        ITabSelectionEventDispatcher IFeedView.TabEventDispatcher
        {
            get { return _tabEventDispatcher;}
            set
            {
                _tabEventDispatcher = value;
                _tabEventDispatcher.OnOpenFeed.AddListener(PopulateFeed);
                _tabEventDispatcher.OnCloseFeed.AddListener(Close);
            }
        }

        IFeedEventDispatcher IFeedView.FeedEventDispatcher
        {
            get { return _feedEventDispatcher; }
            set { _feedEventDispatcher = value; }
        }

        IFightEventDispatcher IFeedView.FightEventDispatcher
        {
            get { return _fightEventDispatcher; }
            set { _fightEventDispatcher = value; }
        }

        private void OnDestroy()
        {
            if (_tabEventDispatcher != null)
            {
                _tabEventDispatcher.OnOpenFeed.RemoveListener(PopulateFeed);
                _tabEventDispatcher.OnCloseFeed.RemoveListener(Close);
            }
        }

        private void PopulateFeed(IEnumerable<Message> messages)
        {
            // Despawns the views from a previous populate so repeated open events do not stack
            // rows; Close also hides the object, which is why SetActive follows.
            Close();
            gameObject.SetActive(true);
            // The sequence is enumerated twice, so it must be re-enumerable. Example: input Normal
            // 5, Special 3, Survey 7, Normal 2 yields the order 7, 3, 5, 2.
            foreach (var message in messages.OrderByDescending(m => m.Id))
            {
                if (message.Type == MessageType.Special || message.Type == MessageType.Survey || message.Type == MessageType.Subscription)
                {
                    _messageViews.Add(CreateMessageView(message));
                }
            }
            foreach (var message in messages)
            {
                if (message.Type != MessageType.Special && message.Type != MessageType.Survey && message.Type != MessageType.Subscription)
                {
                    _messageViews.Add(CreateMessageView(message));
                }
            }
            // Indices follow the final grid order and start at 0.
            for (int i = 0; i < _messageViews.Count; i++)
            {
                    _messageViews[i].SetIndex(i);
            }

            _grid.Reposition();
        }

        private MessageItemView CreateMessageView(Message message)
        {
            // Views come from the WorldUI pool rather than from Instantiate, so Close despawns
            // them instead of destroying them.
            var view = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn("Prefab_UI_MessageItemView");
            view.ReParent(_grid.transform);

            var item = view.GetComponent<MessageItemView>();
            ((IMessageItemView)item).FeedEventDispatcher = _feedEventDispatcher;
            ((IMessageItemView)item).FightEventDispatcher = _fightEventDispatcher;
            item.Init(message);

            return item;
        }

        private void Close()
        {
            foreach (var messageView in _messageViews)
            {
                PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(messageView.transform);
            }
            _messageViews.Clear();
            gameObject.SetActive(false);
        }
    }
}
