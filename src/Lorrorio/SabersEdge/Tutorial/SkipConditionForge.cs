/*
 * Lets the forge tutorial run only when the player holds more than the configured count of gear at
 * the chosen rarity and can afford to upgrade the first such item; otherwise it skips.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class SkipConditionForge : BaseSkipCondition
	{
		#region Editor variables

		[SerializeField, Header("Skip if player doesn't have enough items of the specified rarity, and if he has enough doubloons to forge")] 
		private int _itemCount = 7;
		[SerializeField] private RarityLevel _itemRarity;

		#endregion

		public override bool Skip()
		{
			var ownedGearCount = DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == _itemRarity).Sum(g => g.Quantity);
			// Quantities are summed across stacks and compared strictly: with the default of 7,
			// owning exactly 7 still skips, while 8 moves on to the cost check.
			if (ownedGearCount > _itemCount)
			{
				var gearToForge = DataManager.Instance.CurrentPlayer.Inventory.GearItems.FirstOrDefault(g => g.Rarity == _itemRarity);
				var gear = gearToForge.GetGear();
				var forgeCost = GearUpgradeParameters.GetUpgradeCost(gear);
				
				// The first matching item sets the cost, and doubloons must exceed it; funds equal
				// to the cost skip.
				if (DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons > forgeCost)
				{
					return false;
				}
			}

			return true;
		}
	}
}
