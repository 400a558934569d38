/*
 * List card for one gear item, which switches between an empty-card and a gear-card visual. It
 * shows the owner's portrait when an owner is set. Init records whether the item is empty, applies
 * the gear and refreshes the owner icon. Clicks are re-raised through ListItemSelected with this
 * item as the argument, and those listeners are cleared on despawn and on destroy.
 */
using UnityEngine;
using UnityEngine.Events;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using Lorrorio.AssetBundles;

public class UIWeaponTypeListItemComponent : UIBaseGearCardComponent
{
	public UITexture						OwnerIcon;
	[SerializeField]
	protected GameObject					_inUseGO;
	[SerializeField]
	protected UILabel						_unusableLabel;
	[SerializeField]
	protected GameObject					_emptyCard;
	[SerializeField]
	protected GameObject					_gearCard;

	private WeaponItemClickedEvent			_listItemSelected = new WeaponItemClickedEvent();
	private Character						_ownerCharacter;
	private bool							_empty;


	public WeaponItemClickedEvent	ListItemSelected
	{
		get { return _listItemSelected; }
	}
	public Character				OwnerCharacter
	{
		get { return _ownerCharacter; }
	}

	protected void									RefreshOwner()
	{
		if (_ownerCharacter != null)
		{
			// The portrait is loaded by name from the Textures bundle, and the as cast yields null
			// if the asset is not a Texture.
			OwnerIcon.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _ownerCharacter.Skin.CameoPortrait, typeof(Texture)) as Texture;
			OwnerIcon.gameObject.SetActive(true);
		}
		else
		{
			OwnerIcon.mainTexture = null;
			OwnerIcon.gameObject.SetActive(false);
		}
	}

	public virtual void	Init(Gear gear, UIAtlas atlas)
	{
		if (_inUseGO != null)
		{
			_inUseGO.SetActive(false);
		}
		_empty = gear == null;
		SetGear(gear, atlas);
		// Runs after SetGear, which clears the owner for null gear, so empty items hide the icon.
		RefreshOwner();
	}

	public override void	SetGear(Gear gear, UIAtlas atlas = null)
	{
		if (gear == null)
		{
			// The base SetGear is skipped for null gear, so fields are reset here directly.
			_gear = null;
			_ownerCharacter = null;
			_emptyCard.SetActive(true);
			_gearCard.SetActive(false);
		}
		else
		{
			_emptyCard.SetActive(false);
			_gearCard.SetActive(true);
			base.SetGear(gear, atlas);
		}
	}

	public override void	OnCardDespawned()
	{
		// A despawned card may be reused, so old subscribers must not receive its later clicks.
		_listItemSelected.RemoveAllListeners();
		OwnerIcon.mainTexture = null;
		base.OnCardDespawned();
	}

	protected void			OnDestroy()
	{
		_listItemSelected.RemoveAllListeners();
	}

	public override void	OnCardClicked()
	{
		_listItemSelected.Invoke(this);
	}

	public bool				Empty
	{
		get { return _empty; }
	}
}
