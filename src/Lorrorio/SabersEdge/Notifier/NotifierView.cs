/*
 * Shows or hides five notifier badges: navigation, crew, loot, bounties and inbox. At Start each
 * Notifier gets its own copy of the badge prefab, moved under its anchor and hidden. After that,
 * the dispatcher's status event toggles the matching copy. The subscription is made when the
 * dispatcher is assigned and removed in OnDestroy.
 */
using System;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Notifier
{
    public class NotifierView : MonoBehaviour {

        [SerializeField]
        private GameObject _notifierPrefab = null;

        [SerializeField]
        private Notifier _navigationNotifier = null;

        [SerializeField]
        private Notifier _crewNotifier = null;

        [SerializeField]
        private Notifier _lootNotifier = null;

        [SerializeField]
        private Notifier _bountiesNotifier = null;

        [SerializeField]
        private Notifier _inboxNotifier = null;


        private NotifierEventDispatcher _notifierEventDispatcher;
        public NotifierEventDispatcher NotifierEventDispatcher
        {
            get
            {
                return _notifierEventDispatcher;
            }

            // Assigning the dispatcher is also what subscribes this view; OnDestroy unsubscribes
            // from whichever dispatcher is stored at that time.
            set
            {
                _notifierEventDispatcher = value;
                _notifierEventDispatcher.OnChangeNotifierStatus.AddListener(OnChangeNotifierStatus);
            }
        }

        private void OnDestroy()
        {
            if (_notifierEventDispatcher != null)
            {
                _notifierEventDispatcher.OnChangeNotifierStatus.RemoveListener(OnChangeNotifierStatus);
            }
        }

        private void Start()
        {
            // Each notifier gets a separate instance of the prefab, so the badges can be shown and
            // hidden independently.
            _navigationNotifier.Init(Instantiate(_notifierPrefab) as GameObject);
            _crewNotifier.Init(Instantiate(_notifierPrefab) as GameObject);
            _lootNotifier.Init(Instantiate(_notifierPrefab) as GameObject);
            _bountiesNotifier.Init(Instantiate(_notifierPrefab) as GameObject);
            _inboxNotifier.Init(Instantiate(_notifierPrefab) as GameObject); 
        }

        private void OnChangeNotifierStatus(NotifierType type , bool active)
        {
            // A NotifierType not listed here is ignored.
            switch (type)
            {
                case NotifierType.Navigation:
                    _navigationNotifier.SetActive(active);
                    break;
                case NotifierType.Crew:
                    _crewNotifier.SetActive(active);
                    break;
                case NotifierType.Loot:
                    _lootNotifier.SetActive(active);
                    break;
                case NotifierType.Bounties:
                    _bountiesNotifier.SetActive(active);
                    break;
                case NotifierType.Inbox:
                    _inboxNotifier.SetActive(active);
                    break;
            }
        }

        /// <summary>
        /// Serializable so each entry's anchor can be set in the inspector. Its _notifierPrefab
        /// field holds the spawned instance passed to Init, not the asset.
        /// </summary>
        [Serializable]
        private class Notifier
        {
            [SerializeField]
            private Transform _Anchor = null;

            private GameObject _notifierPrefab;

            public void Init(GameObject notifierPrefab)
            {
                _notifierPrefab = notifierPrefab;

                // The instance is placed under _Anchor and starts hidden until a status event
                // turns it on.
                _notifierPrefab.transform.ReParent(_Anchor);
                SetActive(false);
            }

            public void SetActive(bool active)
            {
                _notifierPrefab.SetActive(active);
            }
        }
    }
}
