/*
 * Builds one world-map event dispatcher when the scene starts and hands that same instance to
 * every world-map participant. These are the main camera's drag component, each UI view found in
 * the scene, the promotion manager singleton and a newly created controller. None of these objects
 * are given references to each other here; they are linked only by sharing the dispatcher. The
 * view fields only keep the references that were looked up, and nothing else in this class reads
 * them after Start.
 */
using Lorrorio.SabersEdge.Social;
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
    public class WorldMapContext:MonoBehaviour
    {
        /// <summary>
        /// Created once in Start; every component wired below receives this exact instance, so
        /// events raised by one are heard by all of them.
        /// </summary>
        private IWorldMapEventDispatcher _worldMapEventDispatcher;
        
        private UIMainMenuComponent _mainMenuView;
        private UIWorldBannerComponent _bannerView;
        private UIWorldOverviewMenuComponent _worldSelectionView;
        private UIGatchaComponent _gatchaView;
        private UICharacterScreenComponent _characterScreenView;
        private UIUpgradePanelComponent _upgradeView;
        private UIMessageBoxComponent _messageBoxView;
        private UIPrefightScreenComponent _prefightView;
        private UIQuestNavigationView _questNavigationView;
        private UIMultiplayerEventView _multiplayerEventView;

        private UIFacebookLoginPopupComponent _facebookPopup;
        
        private IWorldMapController _worldMapController;

        CameraDrag _drag;

        /// <summary>
        /// FindObjectOfType returns the first active object of the given type, so each view is
        /// expected to exist once and be active when the scene starts.
        /// </summary>
        void Start()
        {
            _worldMapEventDispatcher = new WorldMapEventDispatcher();

            // Camera.main is the camera tagged MainCamera; its CameraDrag gets the dispatcher like
            // the UI views do.
            _drag = Camera.main.GetComponent<CameraDrag>();
            _drag.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _mainMenuView = FindObjectOfType<UIMainMenuComponent>();
            _mainMenuView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _bannerView = FindObjectOfType<UIWorldBannerComponent>();
            _bannerView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _worldSelectionView = FindObjectOfType<UIWorldOverviewMenuComponent>();
            _worldSelectionView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _gatchaView = FindObjectOfType<UIGatchaComponent>();
            _gatchaView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _characterScreenView = FindObjectOfType<UICharacterScreenComponent>();
            _characterScreenView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _upgradeView = FindObjectOfType<UIUpgradePanelComponent>();
            _upgradeView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _messageBoxView = FindObjectOfType<UIMessageBoxComponent>();
            _messageBoxView.WorldMapEventDispatcher = _worldMapEventDispatcher;

			_prefightView = FindObjectOfType<UIPrefightScreenComponent>();
			_prefightView.WorldMapEventDispatcher = _worldMapEventDispatcher;

			_facebookPopup = FindObjectOfType<UIFacebookLoginPopupComponent>();
			_facebookPopup.WorldMapEventDispatcher = _worldMapEventDispatcher;


			_facebookPopup = FindObjectOfType<UIFacebookLoginPopupComponent>();
			_facebookPopup.WorldMapEventDispatcher = _worldMapEventDispatcher;

			_questNavigationView = FindObjectOfType<UIQuestNavigationView>();
			_questNavigationView.WorldMapEventDispatcher = _worldMapEventDispatcher;

			_multiplayerEventView = FindObjectOfType<UIMultiplayerEventView>();
			_multiplayerEventView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            // These views are wired to the dispatcher but not stored in fields, because nothing
            // else in this class uses them.
            UIWorldMapEventListener worldMapEventListener = FindObjectOfType<UIWorldMapEventListener>();
			worldMapEventListener.WorldMapEventDispatcher = _worldMapEventDispatcher;

            UIDailyBountiesView dailyBountiesView = FindObjectOfType<UIDailyBountiesView>();
 			dailyBountiesView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            UIPromotionButtonView promotionButtonView = FindObjectOfType<UIPromotionButtonView>();
 			promotionButtonView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            UIItemFinderScreenComponent itemFinderView = FindObjectOfType<UIItemFinderScreenComponent>();
 			itemFinderView.WorldMapEventDispatcher = _worldMapEventDispatcher;

			// The promotion manager is reached through its singleton accessor rather than a scene
			// search.
			SingletonBehaviour<PromotionManager>.Instance.WorldMapEventDispatcher = _worldMapEventDispatcher;
			
            // Parenting the controller's GameObject under this context means it is destroyed with
            // the context, and the controller's OnDestroy then detaches its listeners.
            GameObject controllerGO = new GameObject("WorldMapController");
			controllerGO.transform.SetParent(transform);

			// Assigning the dispatcher is what makes the controller subscribe its handlers,
			// because its property setter adds the listeners.
			_worldMapController = controllerGO.AddComponent<WorldMapController>();
			_worldMapController.WorldMapEventDispatcher = _worldMapEventDispatcher;
        }
    }
}
