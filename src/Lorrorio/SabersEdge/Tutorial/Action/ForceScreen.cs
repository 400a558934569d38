/*
 * When enabled, opens the configured main menu screen by raising the menu button click event, and
 * does nothing when that screen is already the active menu.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class ForceScreen : MonoBehaviour
    {
        [SerializeField]
        private MenuType screen;

        private void OnEnable()
        {
            if (UIMainMenuComponent.ActiveMenu != screen )
            {
                RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons").WorldMapEventDispatcher.OnMenuButtonClicked.Invoke(screen);
            }
        }
    }
}
