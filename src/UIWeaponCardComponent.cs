/*
 * Shows a weapon card's icon and rarity background and reports clicks through ClickedEvent. An
 * optional tooltip component receives the same weapon data and blocks clicks while it is open.
 */
using UnityEngine;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;

public class UIWeaponCardComponent : MonoBehaviour
{
	#region Serialized Values
	[SerializeField]
	UISprite _icon;
	[SerializeField]
	UISprite _background;
	[SerializeField]
	protected WeaponTooltipable _weaponTooltipable;
	#endregion

	#region Data Members
	private UIWeaponCardClickedEvent _clickedEvent = new UIWeaponCardClickedEvent();
	#endregion

	#region Properties
	public UIWeaponCardClickedEvent ClickedEvent
	{
		get
		{ 
			return _clickedEvent;
		}
	}
	#endregion

	#region Methods

	/// <summary>
	/// The icon atlas is loaded from the UI bundle by the weapon's atlas name, the sprite comes
	/// from its visual for this rarity, and alpha is reset to fully opaque.
	/// </summary>
	public void Init(WeaponType weaponType, RarityLevel rarityLevel)
	{
		GearVisual weaponVisual = weaponType.GetGearVisual(rarityLevel);
		if( _weaponTooltipable != null )
		{
			_weaponTooltipable.Init(weaponType, rarityLevel);
		}
		_icon.atlas =  ContentProvider.Instance.LoadBundledAsset( BundleDependencies.UI, weaponType.IconAtlas, typeof(UIAtlas)) as UIAtlas;
		_icon.spriteName = weaponVisual.Icon;
		_background.spriteName = SpriteInfos.GetWeaponCardBackgroundForRarity( rarityLevel );
		
		SetAlpha( 1f );
	}
	
	/// <summary>
	/// A click while the tooltip is open is swallowed rather than raised as a card click.
	/// </summary>
	void OnClick()
	{
		if( _weaponTooltipable == null || !_weaponTooltipable.IsTooltipOpen() ) 
		{
			_clickedEvent.Invoke(this);
		}
	}

	public void SetTooltipable( bool isTooltipable )
	{
		if( _weaponTooltipable != null )
		{
			_weaponTooltipable.enabled = isTooltipable;
		}
	}

	/// <summary>
	/// Only the icon and background fade; the tooltip is left alone.
	/// </summary>
	public void SetAlpha( float alpha )
	{
		_icon.alpha = alpha;
		_background.alpha = alpha;
	}
	#endregion
}
