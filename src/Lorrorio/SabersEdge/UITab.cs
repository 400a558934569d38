using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge
{
	/// <summary>
	///     Event raised when a tabs is actually clicked and selected
	/// </summary>
	public class TabSelectedEvent : UnityEvent<int>
	{
	}

	/// <summary>
	/// Tab button that raises OnTabClicked with its index when clicked.
	/// </summary>
	[RequireComponent(typeof(UISprite))]
	[RequireComponent(typeof(UIButton))]
	[RequireComponent(typeof(BoxCollider))]
	public class UITab : MonoBehaviour
	{
		int _index;
		UIButton _button;
		UISprite _sprite;
		bool _isEnabled;

		[SerializeField]
		UILabel _label;

		[SerializeField]
		UILabel _disabledLabel;

		[SerializeField]
		GameObject _notifier;

		TabSelectedEvent _onTabClicked = new TabSelectedEvent();

		/// <summary>
		///     Event raised to report that one tab has been selected
		/// </summary>
		public TabSelectedEvent OnTabClicked { get { return _onTabClicked; } }

		/// <summary>
		/// All listeners and the click delegate are cleared so tab groups keep no references to a
		/// destroyed tab.
		/// </summary>
		void OnDestroy()
		{
			_onTabClicked.RemoveAllListeners();

			if(_button != null)
			{
				_button.onClick.Clear();
			}
		}

		/// <summary>
		///     Initializes the tab component with the index of the tab in the tab group (to raise the select event)
		///     and the title to display on the tab
		/// </summary>
		/// <param name="index">The index in the tab group</param>
		/// <param name="title">The title to be displayed</param>
		public void Initialize(int index, string title, float width, bool enabled)
		{
			// The click handler is added only once, so calling Initialize again does not fire
			// duplicate events.
			if(_button == null)
			{
				_button = GetComponent<UIButton>();
				_sprite = GetComponent<UISprite>();

				var eventDelegate = new EventDelegate(OnTabClick);
				_button.onClick.Add(eventDelegate);
			}

            _isEnabled = enabled;
            _button.SetState(enabled ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);

			_index = index;

            // Enabled tabs write the title into _label and disabled tabs into _disabledLabel; if
            // there is no disabled label, the title is not shown at all.
            _label.gameObject.SetActive(enabled);

            if(_disabledLabel != null)
            {
                _disabledLabel.gameObject.SetActive(!enabled);
            }

            if(enabled)
            {
                _label.text = title;
            }
            else if(_disabledLabel != null)
            {
                _disabledLabel.text = title;
            }

			// A width of -1 keeps the sprite's current width.
			if(width != -1)
			{
				_sprite.width = (int)width;
			}
		}

		public void SetColor(Color stateColor)
		{
			if(_button != null)
			{
				_button.defaultColor = stateColor;
			}
		}

		public void SetDepth(int depth)
		{
			if(_sprite != null)
			{
				_sprite.depth = depth;
			}
		}

		void OnTabClick()
		{
			_onTabClicked.Invoke(_index);
		}

		public void EnableTab(bool enable)
		{
			if(_button != null)
			{
                _button.isEnabled = enable;
			}
		}

		/// <summary>
		/// A tab counts as enabled only if both Initialize and EnableTab allow it; calling this
		/// before Initialize throws because _button is null.
		/// </summary>
		public bool IsEnabled()
		{
			return _isEnabled && _button.isEnabled;
		}

		public void UpdateNotifier(bool enabled)
		{
			if(_notifier != null)
			{
				_notifier.SetActive(enabled && IsEnabled());
			}
		}
	}
}
