/*
 * Writes a character's shard progress into one label as "current/goal". For a crew member at
 * Unique rarity it writes a localized maxed text instead.
 */
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UIShardsPanelComponent : MonoBehaviour
{
	[SerializeField]
	private UILabel _shardQtyField;

	public void SetMax()
	{
		_shardQtyField.GetComponent<UILabel>().text = Lorrorio.Localization.Localization.GetString("UI_Rarity_Maxed");
	}

	public void Set(int current, int goal)
	{
		_shardQtyField.GetComponent<UILabel>().text = string.Format("{0}/{1}", current, goal);
	}

	public void Set(Character c)
	{
		if (c.InCrew && c.Rarity == RarityLevel.Unique)
		{
			SetMax();
		}
		else
		{
			Set(c.Shards, c.ShardsForNextUpgrade());
		}
	}

	/// <summary>
	/// Deducts the unlock requirement from the owned shards; for example, 50 owned and 30 needed to
	/// unlock, against a goal of 40, shows "20/40".
	/// </summary>
	public void SetWithSubstractedUnlockCosts(Character c)
	{
		if (c.InCrew && c.Rarity == RarityLevel.Unique)
		{
			SetMax();
		}
		else
		{
			Set(c.Shards - c.CharacterUpgradeRequirements.Unlock, c.ShardsForNextUpgrade());
		}
	}
}
