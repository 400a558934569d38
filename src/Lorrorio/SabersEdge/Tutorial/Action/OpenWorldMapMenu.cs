/*
 * On enable, finds the scene's world map controller and raises its menu-open event for the
 * inspector-chosen menu type.
 */
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class OpenWorldMapMenu : MonoBehaviour
    {
		[SerializeField]
		MenuType _menu;

        void OnEnable()
        {
            var controller = Object.FindObjectOfType<WorldMapController>() as IWorldMapController;
			controller.WorldMapEventDispatcher.OnMenuOpen.Invoke(_menu);
        }
    }
}
