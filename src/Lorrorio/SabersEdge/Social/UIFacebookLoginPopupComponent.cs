/*
 * Shows a Facebook login prompt whose description text depends on the platform, and hides it at
 * Start. Open records where the prompt came from and registers for the back button. Skip, the back
 * button, a world-map screen opening and login all go through Close, which hides the root, raises
 * OnPopupClosed and unregisters the back listener. Login records the location with DataTracker and
 * hands off to the scene's UISocialComponent.
 */
using Lorrorio.SabersEdge.WorldMap;
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.Social
{
    public class UIFacebookLoginPopupComponent : MonoBehaviour, IBackButtonListener
    {
        /// <summary>
        /// Starts with an empty delegate so Close can raise it when nothing has subscribed.
        /// </summary>
        public event Action OnPopupClosed = delegate { };

        [SerializeField] private GameObject _root;

        [SerializeField] private UILabel _saveDescLabel;
        [SerializeField] private string _saveDescAndroidLocKey;
        [SerializeField] private string _saveDescIOSLocKey;

        private UISocialComponent _socialComponent;

        private FacebookLocation _location;

        public IWorldMapEventDispatcher WorldMapEventDispatcher
        {
            get { return _worldMapEventDispatcher; }
            set
            {
                _worldMapEventDispatcher = value;
                // Assigning a dispatcher subscribes Close to its screen-opened event; OnDestroy
                // removes that subscription.
                _worldMapEventDispatcher.OnScreenOpened.AddListener( OnScreenOpened );
            }
        }
        private IWorldMapEventDispatcher _worldMapEventDispatcher;

        private void Start()
        {
            _socialComponent = FindObjectOfType<UISocialComponent>();

            // Android uses the Android key; every other platform, iOS included, uses the iOS key.
            if ( Application.platform == RuntimePlatform.Android )
            {
                _saveDescLabel.text = Localization.Localization.GetString( _saveDescAndroidLocKey );
            }
            else
            {
                _saveDescLabel.text = Localization.Localization.GetString( _saveDescIOSLocKey );
            }

            // Close runs here even though nothing was opened, so OnPopupClosed fires once at
            // Start.
            Close();
        }

        private void OnDestroy()
        {
            if ( _worldMapEventDispatcher != null )
            {
                _worldMapEventDispatcher.OnScreenOpened.RemoveListener( OnScreenOpened );
            }
        }

        public void OnFacebookLoginClicked()
        {
            DataTracker.Instance.OnFacebookLoginTapped( _location );
            _socialComponent.TriggerFacebookLoginClicked();
            Close();
        }

        public void OnSkip()
        {
            Close();
        }

        private void OnScreenOpened( MenuType type )
        {
            Close();
        }

        public void Open( FacebookLocation location )
        {
            _location = location;

            _root.SetActive( true );
            BackButtonHandlerComponent.Instance.AddListener( this );
        }

        public void Close()
        {
            _root.SetActive( false );
            OnPopupClosed();
            BackButtonHandlerComponent.Instance.RemoveListener( this );
        }

        public void OnBackButton()
        {
            Close();
        }
    }
}
