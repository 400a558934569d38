/*
 * Fills an XP pack card face: background and icon sprites chosen by the pack's rarity, its XP
 * value as plain text, and the quantity prefixed with "x".
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class GatchaLootCardXpPack : MonoBehaviour
{
	[SerializeField] private UISprite _cardSprite;
	[SerializeField] private UISprite _iconSprite;
	[SerializeField] private UILabel _xpLabel;
	[SerializeField] private UILabel _quantityLabel;

	public void Init(XpPackLootInfo xpPackLootInfo)
	{
		_cardSprite.spriteName = SpriteInfos.GetXpPackBackgroundForRarity(xpPackLootInfo.XpPack.Rarity);
		_iconSprite.spriteName = SpriteInfos.GetXpPackIconForRarity(xpPackLootInfo.XpPack.Rarity);
		_xpLabel.text = xpPackLootInfo.XpPack.Value.ToString();
		// A quantity of 3 shows as "x3".
		_quantityLabel.text = "x" + xpPackLootInfo.Quantity.ToString();
	}
}
