/*
 * Drives one swipeable announcement banner for an event. SetAnnouncementData fills the title,
 * call-to-action, background color, optional countdown and the art slots named by the event's
 * banner assets, and stores the click and swipe callbacks. Awake first hides every art slot and
 * sale tag, so only slots listed in the data appear. Tween slides the banner one panel width left
 * or right while fading it; a fade-out destroys the object when the move completes. Clicks log the
 * banner and pass its EventInfo on, and swipes forward their direction.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;

public class UIWorldBannerAnnouncementComponent : MonoBehaviour, ISwipable
{
	// Private serialized fields
	[SerializeField]
	private UILabel Title;
	[SerializeField]
	private GameObject _timeLeft;
	[SerializeField]
	private UILabel TimeLeftLabel;
	[SerializeField]
	private UILabel CallToActionLabel;
	[SerializeField]
	private UISprite panel;

	[SerializeField]
	private UILabel _valueLabel;

	[SerializeField]
	private UITexture _characterLeftTexture;
	[SerializeField]
	private UITexture _characterRightTexture;
	[SerializeField]
	private UISprite _iconLeft;
	[SerializeField]
	private UISprite _iconRight;
	[SerializeField]
	private UISprite _iconGearLeft;
	[SerializeField]
	private UISprite _iconGearRight;
	[SerializeField]
	private UISprite _iconEncounterLeft;
	[SerializeField]
	private UISprite _iconEncounterRight;

	[SerializeField]
	private UISprite _arrowSpriteLeft;
	[SerializeField]
	private UISprite _arrowSpriteRight;

	[SerializeField]
	private GameObject _saleTagLeft;
	[SerializeField]
	private GameObject _saleTagRight;

	// Private instance fields
	private bool _isGoingOut;
	/// <summary>
	/// True from Tween until the move tween completes; exposed through IsTweening.
	/// </summary>
	private bool _isTweening;

	private EventInfo _announcementData;

	private LeanTweenType _tweenType;

	private Action<EventInfo> _onAnnouncementClicked;

	private Action<bool> _onSwiped;

	private float _tweenTime;

	// Properties
	public bool IsTweening { get { return _isTweening; } }
	/// <summary>
	/// Easing for the horizontal move only; the alpha fade always uses exponential easing.
	/// </summary>
	public LeanTweenType TweenType { get { return _tweenType; } set { _tweenType = value; } }

	/// <summary>
	/// Duration in seconds shared by the move and the fade. It stays 0 unless set before Tween.
	/// </summary>
	public float TweenTime { get { return _tweenTime; } set { _tweenTime = value; } }

	public EventInfo EventDefinition
	{
		get { return _announcementData; }
	}

	// ISwipable
	public void OnSwipe(bool toLeft)
	{
		// Swipes before SetAnnouncementData are ignored because the callback is still null.
		if (_onSwiped != null)
		{
			_onSwiped(toLeft);
		}
	}
			
	void Awake()
	{
		// SetSpriteActive skips null slots, so a prefab may leave any of these unassigned.
		this.SetSpriteActive(_characterLeftTexture, false);
		this.SetSpriteActive(_characterRightTexture, false);
		this.SetSpriteActive(_iconLeft, false);
		this.SetSpriteActive(_iconRight, false);
		this.SetSpriteActive(_iconGearLeft, false);
		this.SetSpriteActive(_iconGearRight, false);
		this.SetSpriteActive(_iconEncounterLeft, false);
		this.SetSpriteActive(_iconEncounterRight, false);
		this.SetSpriteActive(_arrowSpriteLeft, false);
		this.SetSpriteActive(_arrowSpriteRight, false);

        if (_saleTagLeft != null)
            _saleTagLeft.gameObject.SetActive(false);

        if (_saleTagRight != null)
            _saleTagRight.gameObject.SetActive(false);
	}

	public void SetAnnouncementData(EventInfo data, Action<EventInfo> onAnnouncementClicked, Action<bool> onSwipe)
	{
		_announcementData = data;

		string title = Lorrorio.Localization.Localization.GetString(_announcementData.Event.TitleLocId);
		
		Title.text = title;
		
		string callToAction = Lorrorio.Localization.Localization.GetString(_announcementData.Event.CallToActionLocId);

		CallToActionLabel.text = callToAction;

		// A null or empty color string leaves the panel's existing color.
		if (!string.IsNullOrEmpty(_announcementData.Event.BackgroundColor))
		{
			this.panel.color = ColorConverter.HexToRGB(_announcementData.Event.BackgroundColor);
		}

		// SetVisualStyle only switches slots on and never hides one, so it relies on Awake having
		// hidden them.
		this.SetVisualStyle(_announcementData.Event.BannerAssets);

        // Events that never end hide the whole countdown object and skip the label update.
        if (_timeLeft != null)
            _timeLeft.gameObject.SetActive(!data.ShouldNeverEnd);        

        if (TimeLeftLabel != null && !data.ShouldNeverEnd)
        {
            TimeLeftLabel.gameObject.SetActive(!data.ShouldNeverEnd);

            // Remaining time is the end date minus server time, clamped at zero; e.g. an end date
            // 90 seconds in the past shows a zero timer instead of a negative one.
            TimeSpan time = data.EventEndDate - TimeTracker.Instance.ServerTime;
            if (time.TotalMilliseconds <= 0)
            {
                time = TimeSpan.Zero;
            }
            TimeLeftLabel.text = TimeUtil.GetTimerLocalized(time);
        }		
		
		// The callbacks are stored only after the views are filled. Passing null disables clicks
		// or swipes.
		_onAnnouncementClicked = onAnnouncementClicked;
		_onSwiped = onSwipe;

		// Each call is reported as one banner view.
		DataTracker.Instance.OnBannerView (data);
	}

	private void SetVisualStyle(List<BannerAsset> visualAssets)
	{
		if (visualAssets == null)
		{
			return;
		}
		
		// Each asset switches on the slot named by its Position, and positions not listed are
		// ignored. A later asset with the same position overwrites the earlier one's sprite.
		foreach(BannerAsset asset in visualAssets)
		{
			if (asset.Position == BannerAssetPosition.CharacterLeft)
			{
				this.SetSpriteTexture(_characterLeftTexture, asset);
			}
			else if (asset.Position == BannerAssetPosition.CharacterRight)
			{							
				this.SetSpriteTexture(_characterRightTexture, asset);
			}
			else if (asset.Position == BannerAssetPosition.IconLeft)
			{
				this.SetSpriteTexture(_iconLeft, asset);
			}
			else if (asset.Position == BannerAssetPosition.IconRight)
			{
				this.SetSpriteTexture(_iconRight, asset);
			}
			else if (asset.Position == BannerAssetPosition.IconGearLeft)
			{
				this.SetSpriteTexture(_iconGearLeft, asset);
			}
			else if (asset.Position == BannerAssetPosition.IconGearRight)
			{
				this.SetSpriteTexture(_iconGearRight, asset);
			}
			else if (asset.Position == BannerAssetPosition.IconEncounterLeft)
			{				
				this.SetSpriteTexture(_iconEncounterLeft, asset);
			}
			else if (asset.Position == BannerAssetPosition.IconEncounterRight)
			{
				this.SetSpriteTexture(_iconEncounterRight, asset);
			}
			else if (asset.Position == BannerAssetPosition.SaleTagLeft)
			{				
                // Sale tags take no sprite; the asset only switches the tag on.
                if (_saleTagLeft != null)
                    _saleTagLeft.SetActive(true);
			}
			else if (asset.Position == BannerAssetPosition.SaleTagRight)
			{
                if (_saleTagRight != null)
                    _saleTagRight.SetActive(true);
			}
			else if (asset.Position == BannerAssetPosition.ArrowLeft)
			{				
				this.SetSpriteTexture(_arrowSpriteLeft, asset);
			}
			else if (asset.Position == BannerAssetPosition.ArrowRight)
			{
				this.SetSpriteTexture(_arrowSpriteRight, asset);
			}			
		}
	}

	public void Tween(bool toLeft = true, bool goingOut = false)
	{
		_isTweening = true;
		_isGoingOut = goingOut;

		// The target keeps y and z and moves x by one panel width; e.g. x = 0 with width 600 and
		// toLeft gives -600.
		Vector3 to = Vector3.zero;
		if (toLeft)
		{
			to = new Vector3(this.gameObject.transform.localPosition.x - this.panel.width, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
		}
		else			
		{
			to = new Vector3(this.gameObject.transform.localPosition.x + this.panel.width, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
		}

		// Going out fades alpha from 1 to 0 with ease-in. Coming in starts invisible and fades
		// from 0 to 1 with ease-out.
		if (_isGoingOut)
		{
			this.panel.alpha = 1f;
			LeanTween.value(this.gameObject, UpdatePanelAlpha, 1f, 0f, _tweenTime).setEase(LeanTweenType.easeInExpo);
		}
		else
		{
			this.panel.alpha = 0f;
			LeanTween.value(this.gameObject, UpdatePanelAlpha, 0f, 1f, _tweenTime).setEase(LeanTweenType.easeOutExpo);
		}

		// Only the move tween has a completion callback, so IsTweening and destruction follow the
		// move, not the fade.
		LeanTween.moveLocalX(this.gameObject, to.x, _tweenTime).setOnComplete(OnTweenCompleted).setEase(_tweenType);
	}

	private void UpdatePanelAlpha(float alpha)
	{
		this.panel.alpha = alpha;
	}

	public void OnClick()
	{
		// Clicks before data is set are ignored and not reported.
		if (_onAnnouncementClicked != null)
		{   
			DataTracker.Instance.OnBannerClicked(_announcementData);
			_onAnnouncementClicked(_announcementData);
		}
	}
	
	private void OnTweenCompleted()
	{
		_isTweening = false;
		if (_isGoingOut)
		{
			// The whole banner object is destroyed, so callers must drop their references to it
			// after a going-out tween.
			GameObject.Destroy(this.gameObject);
		}
	}

	public float GetPanelWidth()
	{
		return this.panel.width;
	}

	private void SetSpriteTexture(UISprite sprite, BannerAsset asset)
	{
		if (sprite != null)
		{
			this.SetSpriteActive(sprite, true);
			
			// An empty sprite name keeps the prefab's sprite but still shows the slot.
			if (!string.IsNullOrEmpty(asset.SpriteName))
			{
				sprite.spriteName = asset.SpriteName;
			}
		}		
	}

	private void SetSpriteTexture(UITexture texture, BannerAsset asset)
	{
		if (texture != null)
		{
			this.SetSpriteActive(texture, true);
			// The texture is loaded from the Textures bundle by the asset's sprite name. A result
			// that is not a Texture becomes null through the as cast.
			texture.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, asset.SpriteName) as Texture;
		}
	}
	
	private void SetSpriteActive(UISprite sprite, bool active)
	{
		if (sprite != null)
		{
			sprite.gameObject.SetActive(active);
		}
	}

	private void SetSpriteActive(UITexture texture, bool active)
	{
		if (texture != null)
		{
			texture.gameObject.SetActive(active);
		}
	}
}
