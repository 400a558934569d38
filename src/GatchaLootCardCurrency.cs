/*
 * Fills a currency card face from CurrencyLootInfo: a rarity-based background, the large icon, and
 * the quantity prefixed with "x", so 5 shows as "x5".
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class GatchaLootCardCurrency : MonoBehaviour
{
	[SerializeField] private UISprite _cardSprite;
	[SerializeField] private UISprite _iconSprite;
	[SerializeField] private UILabel _quantityLabel;

	public void Init(CurrencyLootInfo currencyLootInfo)
	{
		_cardSprite.spriteName = SpriteInfos.GetWeaponCardBackgroundForRarity(currencyLootInfo.CurrencyVisual.Rarity);
		_iconSprite.spriteName = currencyLootInfo.CurrencyVisual.LargeIconName;
		_quantityLabel.text = "x" + currencyLootInfo.Quantity.ToString();
	}
}
