/*
 * Shows a character's shard count as "x" followed by the number, and picks one of three rarity
 * tiers for it; SetByCharacterShards is the only public entry point.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class UIGatchaShardComponent : MonoBehaviour
{
	[SerializeField]
	private GameObject _label;

	[SerializeField]
	private GameObject _gold;

	[SerializeField]
	private GameObject _silver;

	[SerializeField]
	private GameObject _bronze;

	private void SetValue(int nb)
	{
		_label.GetComponent<UILabel>().text = "x" + nb;
	}

	private void SetRarity(RarityLevel level)
	{
		// Common and Uncommon give bronze, Rare and Epic give silver, and every other rarity gives
		// gold, leaving exactly one of the three active.
		if (level == RarityLevel.Common || level == RarityLevel.Uncommon)
		{
			_bronze.SetActive(true);
			_silver.SetActive(false);
			_gold.SetActive(false);
		}
		else if (level == RarityLevel.Rare || level == RarityLevel.Epic)
		{
			_bronze.SetActive(false);
			_silver.SetActive(true);
			_gold.SetActive(false);
		}
		else
		{
			_bronze.SetActive(false);
			_silver.SetActive(false);
			_gold.SetActive(true);
		}
	}

	public void SetByCharacterShards(CharacterShards c)
	{
		SetValue(c.Shards);
		SetRarity(c.Character.Rarity);
	}
}
