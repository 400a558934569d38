/*
 * When enabled, turns chosen parts of the world overview menu on or off: map drag, the back button
 * and the arrows, each only if its flag is checked, all to the single enable state.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class EnableWorldNavigationMenuSections : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        [SerializeField]
        [Header("Sections")]
        private bool _worldMove;
        [SerializeField]
        private bool _arrows;
        [SerializeField]
        private bool _backButton;

        private void OnEnable()
        {
            UIWorldOverviewMenuComponent view = RegisterComponent.GetComponent<UIWorldOverviewMenuComponent>( "WorldOverviewMenu" );

            if ( _worldMove )
            {
                view.EnableDrag( _enable );
            }
            if ( _backButton )
            {
                view.EnableBackButton( _enable );
            }
            if ( _arrows )
            {
                view.EnableArrows( _enable );
            }
        }
    }
}
