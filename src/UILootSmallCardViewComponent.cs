/*
 * Sets up a small loot card by hiding every icon and frame, then showing one icon for the loot
 * type and one frame for the rarity.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class UILootSmallCardViewComponent : MonoBehaviour {
    [SerializeField]
    private GameObject _weaponIcon;
    [SerializeField]
    private GameObject _characterIcon;
    [SerializeField]
    private GameObject _bronzeFrame;
    [SerializeField]
    private GameObject _silverFrame;
    [SerializeField]
    private GameObject _goldFrame;

	public void Init(LootType lootType, RarityLevel rarityLevel)
	{
		_weaponIcon.gameObject.SetActive(false);
		_characterIcon.gameObject.SetActive(false);
		_bronzeFrame.gameObject.SetActive(false);
		_silverFrame.gameObject.SetActive(false);
		_goldFrame.gameObject.SetActive(false);
		// Every loot type other than Weapon shows the character icon.
		if (lootType == LootType.Weapon)
		{
			_weaponIcon.gameObject.SetActive(true);
		}
		else
		{
			_characterIcon.gameObject.SetActive(true);
		}
		// Bronze for Common and Uncommon, silver for Rare and Epic, gold for Legendary and Unique;
		// any other value leaves no frame shown.
		switch (rarityLevel)
		{
		case RarityLevel.Common:
			_bronzeFrame.gameObject.SetActive(true);
			break;
		case RarityLevel.Uncommon:
			_bronzeFrame.gameObject.SetActive(true);
			break;
		case RarityLevel.Rare:
			_silverFrame.gameObject.SetActive(true);
			break;
		case RarityLevel.Epic:
			_silverFrame.gameObject.SetActive(true);
			break;
		case RarityLevel.Legendary:
			_goldFrame.gameObject.SetActive(true);
			break;
		case RarityLevel.Unique:
			_goldFrame.gameObject.SetActive(true);
			break;
		}
	}
}
