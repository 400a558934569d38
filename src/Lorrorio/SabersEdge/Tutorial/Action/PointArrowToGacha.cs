/*
 * Points a tutorial arrow at a loot pack in the registered gacha list, optionally scrolling the
 * list to that pack first, then enables the arrow's anchor.
 */
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class PointArrowToGacha : MonoBehaviour
    {
		[SerializeField]
		GameObject _arrow;

		[SerializeField]
		string _packId;

		[SerializeField]
		string _optionId;

		[SerializeField]
		bool _freeOption;

		[SerializeField]
		bool _centerOnLootPack;

		void OnEnable()
        {
			var gatcha = RegisterComponent.GetComponent<UIGatchaListComponent>("Prefab_Panel_GatchaList");
			var anchor = _arrow.GetComponent<UIAnchor>();
            var lootPackDrawer = gatcha.GetLootPackDrawers().FirstOrDefault(d => d.LootPack.Id == _packId);
			// Centering runs before the drawer check, so it happens even when no drawer has the id
			// _packId.
			if (_centerOnLootPack)
            {
                gatcha.ShowLootPack(_packId);
            }
            if(lootPackDrawer == null)
            {
                return;
            }
			GameObject target = lootPackDrawer.gameObject;
			// Target priority: the free button if _freeOption is set, else the named option button
			// if _optionId is not empty, else the whole drawer.
			if(_freeOption)
			{
				target = lootPackDrawer.FreeButton();
			}
			else if(!string.IsNullOrEmpty(_optionId))
			{
				target = lootPackDrawer.OptionButton(_optionId);
			}
			anchor.container = target;
			anchor.enabled = true;
        }    
    }
}
