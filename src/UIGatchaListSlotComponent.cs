/*
 * Builds one gacha pack entry in a scrolling store list and runs its drop-down drawer of purchase
 * options. Init looks up the pack and fills its labels, preview art and backgrounds. It then
 * spawns one option row per default purchase option, adds an optional special (free) row, and sets
 * the drawer's starting state. Clicks from every row go through BuyPack into PurchasePackClicked
 * with the pack attached. Opening and closing tween one drawer height through SetDrawerOpening,
 * which moves the drawer, arrow and clip region together and re-lays out the parent table, while
 * Update counts down an optional event end time.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.AssetBundles;
using Lorrorio.Localization;

public class UIGatchaListSlotComponent : MonoBehaviour
{
	/// <summary>
	/// Starts with an empty handler so it can be raised with no subscribers; carries the pack, the
	/// chosen option and whether a free claim was expected.
	/// </summary>
	public event Action<LootPack, LootPackOption, bool> PurchasePackClicked = (a, b, c) => { };

	[SerializeField]
	private UIGatchaPackOption _optionsPrefab;

	[SerializeField]
	private UIPanel _dropDownMenu;

	[SerializeField]
	private GameObject _drawer;

	[SerializeField]
	private UIGrid _drawerGrid;

	[SerializeField]
	private UILabel _keyCounterLabel;

	[SerializeField]
	private UISprite _keyIcon;

	[SerializeField]
	private UILabel _titleLabel;

	[SerializeField]
	private UILabel _timerLabel;

	[SerializeField]
	private UILabel _descriptionLabel;

	[SerializeField]
	private UIGatchaPackOption _lootFree;

	[SerializeField]
	private GameObject _displayCharacter;

	[SerializeField]
	private GameObject _displayWeapon;

	[SerializeField]
	private GameObject _displayMixed;

	/// <summary>
	/// Each entry pairs a pack visual with its arrow and background objects; Init shows only the
	/// entries whose Visual matches the pack.
	/// </summary>
	[SerializeField]
	private List<LootPackVisualInfos> _visualsInfos;

	private UITable _uiTable;

	private GameObject _arrow;

	/// <summary>
	/// Arrow position with the drawer closed; SetDrawerOpening always computes the arrow position
	/// from this value, so offsets do not pile up across frames.
	/// </summary>
	private Vector3 _arrowStartPosition;

	/// <summary>
	/// Clip region of the drop-down panel as authored, which SetDrawerOpening uses unchanged at a
	/// 300-unit opening and shrinks a copy of for smaller ones.
	/// </summary>
	private Vector4 _drawerClipBaseClipRegion;

	/// <summary>
	/// Set while a drawer tween runs; OpenDrawer and CloseDrawer ignore calls until the tween's
	/// completion handler clears it.
	/// </summary>
	private bool _isInDrawerAnimation;

	private bool _drawerLocked;

	private Vector3 _colliderCenter;

	private Vector3 _colliderSize;

	private LootPack _lootPack;

	/// <summary>
	/// Holds the spawned default option rows only; the special row lives in _lootFree and is not in
	/// this list.
	/// </summary>
	private List<UIGatchaPackOption> _lootOptions = new List<UIGatchaPackOption>();

	private bool _hasSpecial;

	private bool _drawerOpened;

	private DateTime? _endTime;

	/// <summary>
	/// Seconds left until the timer label refreshes; starting at 0 makes the first Update refresh
	/// at once, then every _timerUpdateDelay seconds.
	/// </summary>
	private float _timeForNextTimeUpdate;

	private float _timerUpdateDelay = 5f;

	private bool _ended;

	public LootPack LootPack
	{
		get
		{
			return _lootPack;
		}
	}

	public bool DrawerOpened
	{
		get
		{
			return _drawerOpened;
		}
	}

	/// <summary>
	/// Captures the authored collider and clip region before Init or any tween changes them, since
	/// every later resize is computed from these values.
	/// </summary>
	private void Awake()
	{
		_colliderSize = base.gameObject.GetComponent<BoxCollider>().size;
		_colliderCenter = base.gameObject.GetComponent<BoxCollider>().center;
		_drawerClipBaseClipRegion = _dropDownMenu.baseClipRegion;
	}

	public void Init(StoreLootpack lootPack, UITable uiTable, bool opened)
	{
		// Looks up the full pack among the current player's packs by id; the rest of Init
		// dereferences the result, so the id must match one of them.
		_lootPack = DataManager.Instance.LootDatabase.GetCurrentPlayerLootPacks().FirstOrDefault((LootPack p) => p.Id == lootPack.PackId);
		_uiTable = uiTable;
		// A pack with no event end date gets no countdown, because UpdateTimer skips its work
		// while this is null.
		_endTime = DataManager.Instance.EventDatabase.GetEndDateForEvent(lootPack.PackId);
		_timerLabel.text = string.Empty;
		// Key icon and counter show only for packs bought with a custom currency; the count stays
		// 0 when the player holds none of it.
		_keyIcon.gameObject.SetActive(_lootPack.CustomCurrency != null);
		_keyCounterLabel.gameObject.SetActive(_lootPack.CustomCurrency != null);
		if (_lootPack.CustomCurrency != null)
		{
			_keyIcon.spriteName = _lootPack.CustomCurrency.CurrencyVisual.LargeIconName;
			int keyCount = 0;
			DataManager.Instance.CurrentPlayer.Inventory.Currency.CustomCurrencies.TryGetValue(_lootPack.CustomCurrency, out keyCount);
			_keyCounterLabel.text = "x" + keyCount;
		}
		// Two preview slots: each preview id is resolved as a character first, using its gacha
		// portrait, and is otherwise kept as a gear visual id.
		bool[] isCharacter = new bool[2];
		int index = 0;
		string[] previewIds = new string[2];
		foreach (string previewContentId in _lootPack.PreviewContentIds)
		{
			Character characterById = DataManager.Instance.CharacterDatabase.GetCharacterById(previewContentId);
			if (characterById != null)
			{
				isCharacter[index] = true;
				previewIds[index] = characterById.Skin.GachaPortrait;
			}
			else
			{
				previewIds[index] = previewContentId;
				isCharacter[index] = false;
			}
			index++;
		}
		// Character then character uses the character display, and character then gear uses the
		// mixed one. A gear first preview always uses the weapon display, as does a pack with no
		// previews, since both flags then stay false.
		GameObject display = null;
		if (isCharacter[0])
		{
			if (isCharacter[1])
			{
				display = _displayCharacter;
			}
			else
			{
				display = _displayMixed;
			}
		}
		else
		{
			display = _displayWeapon;
		}
		_displayCharacter.SetActive(display == _displayCharacter);
		_displayMixed.SetActive(display == _displayMixed);
		_displayWeapon.SetActive(display == _displayWeapon);
		index = 0;
		if (display != null)
		{
			// Child n of the chosen display shows preview n, so the child order must match the
			// preview order.
			foreach (Transform item in display.transform)
			{
				if (isCharacter[index])
				{
					item.GetComponent<UITexture>().mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, previewIds[index], typeof(Texture)) as Texture;
				}
				else
				{
					// Gear previews take their sprite from the icon atlas of the gear's weapon
					// type. An unknown gear visual hides the sprite, while a gear with no weapon
					// type leaves the sprite as authored.
					GearVisual component = SingletonBehaviour<ComponentManager>.Instance.GetComponent<GearVisual>(previewIds[index]);
					if (component != null)
					{
						WeaponType weaponTypeForGearVisual = DataManager.Instance.GearVisualDatabase.GetWeaponTypeForGearVisual(component);
						if (weaponTypeForGearVisual != null)
						{
							string spriteName = DataManager.Instance.GearVisualDatabase.GetGearVisualById(previewIds[index]).Icon;
							UIAtlas atlas = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.UI, weaponTypeForGearVisual.IconAtlas, typeof(UIAtlas)) as UIAtlas;
							item.GetComponent<UISprite>().atlas = atlas;
							item.GetComponent<UISprite>().spriteName = spriteName;
						}
					}
					else
					{
						item.GetComponent<UISprite>().enabled = false;
					}
				}
				index++;
			}
		}
		if (_lootPack.LocalizationInfo != null)
		{
			_descriptionLabel.text = Localization.GetString(_lootPack.LocalizationInfo.Description);
			_titleLabel.text = Localization.GetString(_lootPack.LocalizationInfo.Name);
		}
		// Remembers the matching entry's arrow for drawer movement and hides the other entries'
		// arrows and backgrounds. An arrow's active state is set only inside the background loop,
		// so it is left as authored when its entry has no backgrounds.
		for (int i = 0; i < _visualsInfos.Count; i++)
		{
			LootPackVisualInfos lootPackVisualInfos = _visualsInfos[i];
			if (lootPackVisualInfos.Visual == _lootPack.Visual)
			{
				_arrow = lootPackVisualInfos.Arrow;
				_arrowStartPosition = _arrow.transform.localPosition;
			}
			for (int j = 0; j < lootPackVisualInfos.Backgrounds.Count; j++)
			{
				lootPackVisualInfos.Arrow.SetActive(lootPackVisualInfos.Visual == _lootPack.Visual);
				lootPackVisualInfos.Backgrounds[j].SetActive(lootPackVisualInfos.Visual == _lootPack.Visual);
			}
		}
		// Each row is parented under the drawer grid and routes its clicks to BuyPack; OnDestroy
		// removes these subscriptions.
		foreach (LootpackPurchaseOption defaultPurchaseOption in lootPack.DefaultPurchaseOptions)
		{
			UIGatchaPackOption uIGatchaPackOption = UnityEngine.Object.Instantiate(_optionsPrefab) as UIGatchaPackOption;
			uIGatchaPackOption.SetOptionEnabled(true);
			uIGatchaPackOption.transform.ReParent(_drawerGrid.gameObject);
			uIGatchaPackOption.PurchasePackClicked += BuyPack;
			uIGatchaPackOption.Init(defaultPurchaseOption);
			_lootOptions.Add(uIGatchaPackOption);
		}
		_hasSpecial = lootPack.SpecialPurchaseOption != null;
		// The special row sits above the drawer, so the drop-down and collider are shifted down 90
		// units to make room for it.
		if (_hasSpecial)
		{
			_dropDownMenu.transform.localPosition += Vector3.down * 90f;
			_lootFree.gameObject.SetActive(true);
			_lootFree.Init(lootPack.SpecialPurchaseOption);
			_lootFree.CheckFree();
			_lootFree.PurchasePackClicked += BuyPack;
			_arrow.transform.localPosition += Vector3.down * 90f;
			ResizeCollider(0f);
		}
		if (_lootOptions.Count > 0)
		{
			_lootOptions[_lootOptions.Count - 1].DisableLines();
		}
		_dropDownMenu.gameObject.SetActive(true);
		if (opened)
		{
			// Drawer height is 90 per option, capped at 300: 2 options give 180 and 4 give 300.
			// The grid is placed at y = -(432 - opening), e.g. -252 for 180.
			float opening = Mathf.Min((float)_lootOptions.Count * 90f, 300f);
			_drawerGrid.transform.localPosition = Vector3.down * (432f - opening);
			SetDrawerOpening(opening);
			OnDrawerOpened();
		}
		else
		{
			// A closed start also resets the collider to its base size plus the special strip, via
			// OnDrawerClosed.
			SetDrawerOpening(0f);
			OnDrawerClosed();
		}
	}

	private void OnDestroy()
	{
		if (_lootOptions != null)
		{
			foreach (UIGatchaPackOption lootOption in _lootOptions)
			{
				lootOption.PurchasePackClicked -= BuyPack;
			}
			_lootOptions.Clear();
		}
		if (_lootFree != null)
		{
			_lootFree.PurchasePackClicked -= BuyPack;
		}
	}

	private void Update()
	{
		UpdateTimer();
	}

	private void UpdateTimer()
	{
		// Skips all work once _ended is set, so the ended text and disabled rows are applied only
		// once.
		if (_endTime.HasValue && !_ended)
		{
			_timeForNextTimeUpdate -= Time.deltaTime;
			if (_timeForNextTimeUpdate <= 0f)
			{
				// Remaining time is measured against server time, not the device clock.
				TimeSpan timeSpan = _endTime.Value - TimeTracker.Instance.ServerTime;
				if (timeSpan.TotalMilliseconds <= 0.0)
				{
					timeSpan = TimeSpan.Zero;
					_ended = true;
					_timerLabel.text = Localization.GetString("UI_Gacha_event_ended");
					_lootFree.SetOptionEnabled(false);
					foreach (UIGatchaPackOption lootOption in _lootOptions)
					{
						lootOption.SetOptionEnabled(false);
					}
				}
				else
				{
					_timerLabel.text = TimeUtil.GetTimerLocalized(timeSpan);
					_timeForNextTimeUpdate = _timerUpdateDelay;
				}
			}
		}
	}

	/// <summary>
	/// Returns the claim button of the default row with this id, or null when none matches; the
	/// special row is not searched.
	/// </summary>
	public GameObject OptionButton(string optionId)
	{
		UIGatchaPackOption uIGatchaPackOption = _lootOptions.FirstOrDefault((UIGatchaPackOption o) => o.LootPackOption.Id == optionId);
		if (uIGatchaPackOption != null)
		{
			return uIGatchaPackOption.GetButton();
		}
		return null;
	}

	public GameObject FreeButton()
	{
		return _lootFree.GetButton();
	}

	/// <summary>
	/// Applies one drawer height, from 0 (closed) to the full opening. Init calls it directly, and
	/// the open and close tweens call it on every update.
	/// </summary>
	private void SetDrawerOpening(float opening)
	{
		Vector3 position = Vector3.zero;
		position.y -= opening;
		_drawer.transform.localPosition = position;
		// The arrow moves down with the drawer, plus another 90 when a special row is present.
		_arrow.transform.localPosition = _arrowStartPosition + Vector3.down * opening + ((!_hasSpecial) ? Vector3.zero : (Vector3.down * 90f));
		Vector4 baseClipRegion = _drawerClipBaseClipRegion;
		// Clip height shrinks by 300 - opening and its center rises by half that, keeping the top
		// edge fixed. At opening 180 the height drops 120 and the center rises 60.
		baseClipRegion.w -= 300f - opening;
		baseClipRegion.y += (300f - opening) / 2f;
		_dropDownMenu.baseClipRegion = baseClipRegion;
		// The parent table repositions the following slots, and its panel is marked dirty so the
		// new sizes are redrawn.
		_uiTable.Reposition();
		_uiTable.transform.parent.GetComponent<UIPanel>().SetDirty();
	}

	/// <summary>
	/// Grows the collider downward: height rises by delta and the center drops by delta/2, so the
	/// top edge stays put. A special row adds 90 height and lowers the center 45 more; delta 270
	/// then gives +360 height and a center 180 lower.
	/// </summary>
	private void ResizeCollider(float delta)
	{
		BoxCollider component = GetComponent<BoxCollider>();
		component.size = _colliderSize + Vector3.up * delta;
		component.center = _colliderCenter + Vector3.down * delta / 2f;
		if (_hasSpecial)
		{
			component.size += Vector3.up * 90f;
			component.center += Vector3.down * 45f;
		}
	}

	/// <summary>
	/// The collider shrinks only when closing finishes, so it still covers the drawer for the whole
	/// close tween.
	/// </summary>
	private void OnDrawerClosed()
	{
		_isInDrawerAnimation = false;
		_drawerOpened = false;
		ResizeCollider(0f);
	}

	private void OnDrawerOpened()
	{
		_isInDrawerAnimation = false;
		_drawerOpened = true;
	}

	/// <summary>
	/// Tween update callback: resets the scroll view, then moves it down by f, so each frame places
	/// it at an absolute offset instead of adding to the last one.
	/// </summary>
	private void UpdatePackPos(float f)
	{
		UIScrollView component = base.transform.parent.parent.GetComponent<UIScrollView>();
		component.enabled = true;
		component.ResetPosition();
		component.MoveRelative(Vector3.down * f);
	}

	private void OpenDrawer()
	{
		// Blocked while locked, after the event has ended, or while a tween is running.
		if (!_drawerLocked && !_ended && !_isInDrawerAnimation)
		{
			_isInDrawerAnimation = true;
			UIScrollView component = base.transform.parent.parent.GetComponent<UIScrollView>();
			// Compares the current scroll offset (the scroll view's y negated, minus 40) with a
			// target 200 above this slot's y.
			float scrollPosition = -40f + component.transform.localPosition.y * -1f;
			float targetPosition = base.transform.localPosition.y + 200f;
			// Opening step: tweens the drawer from 0 to full height over 0.25 s and enlarges the
			// collider to full size at once.
			Action action = delegate
			{
				float opening = Mathf.Min((float)_lootOptions.Count * 90f, 300f);
				_drawerGrid.transform.localPosition = Vector3.down * (432f - opening);
				LTDescr tween = LeanTween.value(this.gameObject, 0f, opening, 0.25f);
				tween.setEase(LeanTweenType.easeInOutCubic);
				tween.setOnUpdate(SetDrawerOpening);
				tween.setOnComplete(OnDrawerOpened);
				ResizeCollider(opening);
			};
			// Scrolls first only when the offsets differ by more than 140, pulling the target 80
			// back toward the current offset. For scroll 100 and target 400, 300 > 140, so the
			// list tweens from 100 to 320 over 0.1 s and then the drawer opens.
			if (Mathf.Abs(scrollPosition - targetPosition) > 140f)
			{
				if (scrollPosition > targetPosition)
				{
					targetPosition += 80f;
				}
				else
				{
					targetPosition -= 80f;
				}
				LTDescr tween = LeanTween.value(this.gameObject, UpdatePackPos, scrollPosition, targetPosition, 0.1f);
				tween.setEase(LeanTweenType.easeInOutQuad);
				tween.onComplete = action;
			}
			else
			{
				action();
			}
		}
	}

	private void CloseDrawer()
	{
		if (!_drawerLocked && !_isInDrawerAnimation)
		{
			_isInDrawerAnimation = true;
			// Unlike OpenDrawer, closing is allowed after the event has ended; it tweens from the
			// full opening back to 0.
			LTDescr tween = LeanTween.value(this.gameObject, Mathf.Min((float)_lootOptions.Count * 90f, 300f), 0f, 0.25f);
			tween.setEase(LeanTweenType.easeInOutCubic);
			tween.setOnUpdate(SetDrawerOpening);
			tween.setOnComplete(OnDrawerClosed);
		}
	}

	public void ToggleDrawer()
	{
		// _drawerOpened changes only when a tween completes, so a toggle during an animation is
		// dropped by the busy check.
		if (!_drawerOpened)
		{
			OpenDrawer();
		}
		else
		{
			CloseDrawer();
		}
	}

	public void SetDrawerLocked(bool locked)
	{
		// Locking blocks drawer opening and closing and disables every row, the special one
		// included; unlocking enables them all again.
		_drawerLocked = locked;
		if (_lootFree != null)
		{
			_lootFree.SetOptionEnabled(!locked);
		}
		foreach (UIGatchaPackOption lootOption in _lootOptions)
		{
			lootOption.SetOptionEnabled(!locked);
		}
	}

	public void SetOptionsEnabled(bool enabled)
	{
		// Affects the default rows only, not the special row.
		foreach (UIGatchaPackOption lootOption in _lootOptions)
		{
			lootOption.SetOptionEnabled(enabled);
		}
	}

	public void SetOptionEnabled(string optionId, bool enabled)
	{
		// Checks the id against the default rows and, separately, the special row, so one call can
		// change both.
		UIGatchaPackOption uIGatchaPackOption = _lootOptions.FirstOrDefault((UIGatchaPackOption o) => o.LootPackOption.Id == optionId);
		if (uIGatchaPackOption != null)
		{
			uIGatchaPackOption.SetOptionEnabled(enabled);
		}
		if (_lootFree.LootPackOption != null && _lootFree.LootPackOption.Id == optionId)
		{
			_lootFree.SetOptionEnabled(enabled);
		}
	}

	public void SetFreeLootEnabled(bool enabled)
	{
		_lootFree.SetOptionEnabled(enabled);
	}

	private void BuyPack(LootPackOption option, bool freeExpectation)
	{
		// Adds this slot's pack to a click from any row before raising PurchasePackClicked.
		PurchasePackClicked(_lootPack, option, freeExpectation);
	}

	[Serializable]
	private class LootPackVisualInfos
	{
		public LootPackVisual Visual;

		public GameObject Arrow;

		public List<GameObject> Backgrounds;
	}
}
