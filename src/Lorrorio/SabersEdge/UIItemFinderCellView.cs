using UnityEngine;
using Color = UnityEngine.Color;
using System;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge
{
	/// <summary>
	/// This class is attached to the cell prefab. It manages its content and handle button input.
	/// The init function gets called by the screen component.
	/// </summary>
	public class UIItemFinderCellView : MonoBehaviour
	{
		/// <summary>
		/// The GameObjects fields in the inspector.
		/// </summary>
		[Header( "Cell content" )]
		[SerializeField]
		private UILabel _titleLabel;
		
		[SerializeField]
		private UILabel _descriptionLabel;
		
		[SerializeField]
		private UISprite _iconSprite;

		[SerializeField]
		private UIButton _button;

		[SerializeField]
		private UISprite _cellBackground;

		[SerializeField]
		private GameObject _notifier;

		[SerializeField, Header("Locked Root")]
		private GameObject _lockedRoot;
		
		[SerializeField]
		private UILabel _lockedDescription;

		[SerializeField]
		private UILabel _timerLabel;

		[Header( "Background Colors" )]
		[SerializeField]
		private Color _normalColor;
		
		[SerializeField]
		private Color _interlacedColor;

		/// <summary>
		/// This event is trigerred when the user clicks on the cell button. It allows the highlevel class that gets notified (the screen component) to execute the logic bound to a specific cell.
		/// </summary>
		private UnityEvent _onCellButtonClicked = new UnityEvent();

		public UnityEvent OnCellButtonClicked
		{
			get
			{
				return _onCellButtonClicked;
			}
		}

		/// <summary>
		/// Sets up an unlocked cell and clears any locked state left from the cell's earlier pooled
		/// use.
		/// </summary>
		public void Init(string titleLocId, string descLocId, string iconName, int visualIndex, bool showNotifier = false)
		{
			_titleLabel.text = Lorrorio.Localization.Localization.GetString(titleLocId);
			_descriptionLabel.text = Lorrorio.Localization.Localization.GetString(descLocId);
			_iconSprite.spriteName = iconName;
			// Even and odd rows get different colors so the list alternates.
			_cellBackground.color = visualIndex % 2 == 0 ? _normalColor : _interlacedColor;
			_notifier.SetActive(showNotifier);

			_lockedRoot.SetActive(false);

			_button.isEnabled = true;
		}

		/// <summary>
		/// Sets up a cell that cannot be pressed yet, with the time left until it unlocks.
		/// </summary>
		public void InitLocked(string titleLocId, string iconName, string lockedDescription, TimeSpan timer, int visualIndex)
		{
			_titleLabel.text = Lorrorio.Localization.Localization.GetString(titleLocId);
			_iconSprite.spriteName = iconName;
			_lockedDescription.text = Lorrorio.Localization.Localization.GetString(lockedDescription);
			_timerLabel.text = TimeUtil.GetTimerLocalized(timer);

			_cellBackground.color = visualIndex % 2 == 0 ? _normalColor : _interlacedColor;

			// The notifier is always hidden on a locked cell.
			_notifier.SetActive(false);

			_lockedRoot.SetActive(true);

			_button.isEnabled = false;
		}

		public void OnButtonClicked()
		{
			_onCellButtonClicked.Invoke();
		}

		public void EnableButton(bool enable)
		{
			_button.isEnabled = enable;
		}

	}
}
