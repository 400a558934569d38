/*
 * Each frame, searches the gacha list for the slot whose loot pack id equals _packId until it is
 * found, then calls Finish once that slot's drawer is opened.
 */
using System.Linq;
using UnityEngine;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionLootPackOpen : SuccessConditionBase
	{
		[SerializeField]
		private string _packId;
		private UIGatchaListSlotComponent _gatchaPack;

		void Update()
		{
			if(_gatchaPack == null)
			{
				UIGatchaListComponent gachaList = RegisterComponent.GetComponent<UIGatchaListComponent>("Prefab_Panel_GatchaList");
				var drawers = gachaList.GetLootPackDrawers();
				if(drawers != null)
				{
					// If no pack matches, the slot stays null and the search repeats on the next
					// frame.
					_gatchaPack = drawers.FirstOrDefault(l => l.LootPack.Id == _packId);
				}
			}

			if(_gatchaPack != null && _gatchaPack.DrawerOpened)
			{
				Finish();
			}
		}
	}
}
