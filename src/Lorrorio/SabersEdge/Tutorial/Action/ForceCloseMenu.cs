/*
 * When enabled, closes chosen menus: the main menus, quest navigation and the item finder, each
 * only when its flag is checked. A view that is not registered is skipped.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class ForceCloseMenu : MonoBehaviour
    {
        [SerializeField]
        private bool _mainMenus;
        [SerializeField]
        private bool _questNavigation;
        [SerializeField]
        private bool _itemFinder;

        private void OnEnable()
        {
            if ( _mainMenus)
            {
                UIMainMenuComponent mainMenu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");

                // Only acts while a main menu is open; it then raises the dispatcher's world
                // overview click event, the same as pressing that button.
                if ( mainMenu != null && UIMainMenuComponent.ActiveMenu != MenuType.None)
                {
                    mainMenu.WorldMapEventDispatcher.OnWorldOverviewClicked.Invoke();
                }
            }
            if ( _questNavigation )
            {
                UIQuestNavigationView questNavigation = RegisterComponent.GetComponent<UIQuestNavigationView>( "QuestNavigationView" );

                if ( questNavigation != null )
                {
                    questNavigation.Close();
                }
            }
            if ( _itemFinder )
            {
                UIItemFinderScreenComponent itemFinder = RegisterComponent.GetComponent<UIItemFinderScreenComponent>( "ItemFinderScreen" );
                if ( itemFinder != null )
                {
                    itemFinder.Close();
                }
            }
        }
    }
}
