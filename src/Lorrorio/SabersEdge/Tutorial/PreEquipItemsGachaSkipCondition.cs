/*
 * Skips when the named crew character's current gear set requirements can all be met from
 * inventory gear, matched on weapon type and rarity; a character absent from the crew never skips.
 */
using UnityEngine;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class PreEquipItemsGachaSkipCondition : BaseSkipCondition
	{
		#region Editor variables

		[Header("Will check if this character can be gear upgraded")]
		[SerializeField] private string _characterId;

		#endregion

		public override bool Skip()
		{
			var character = DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.FirstOrDefault(c => c.Id == _characterId);
			if (character != null)
			{
				var itemsInInventory = DataManager.Instance.CurrentPlayer.Inventory.GearItems.ToList();

				foreach(var requirement in character.CurrentGearSet.GearSetRequirements)
				{
					for (int i = 0; i < requirement.Quantity; i++)
					{
						// Each match is removed from a working copy, so one inventory entry covers
						// only one required unit; a requirement with quantity 2 needs two separate
						// matching entries.
						int idx = itemsInInventory.FindIndex(item => item.WeaponType.Id == requirement.WeaponType.Id && item.Rarity == requirement.RarityLevel);

						if (idx != -1)
						{
							itemsInInventory.RemoveAt(idx);
						}
						else
						{
							return false;
						}
					}
				}

				return true;
			}
			else
			{
				return false;
			}

		}
	}
}
