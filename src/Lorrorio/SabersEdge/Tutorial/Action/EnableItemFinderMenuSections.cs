/*
 * When enabled, turns chosen sections of the item finder screen on or off: encounters, the gacha
 * cell, the forge cell, the scroll view and the close button. Only sections whose flag is checked
 * are changed, all to the single enable state, and unchecked sections keep their current state.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class EnableItemFinderMenuSections : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        [SerializeField]
        [Header("Sections")]
        private bool _encounters;
        [SerializeField]
        private bool _gacha;
        [SerializeField]
        private bool _forge;
        [SerializeField]
        private bool _scrollView;
        [SerializeField]
        private bool _closeButton;

        private void OnEnable()
        {
            // The screen must be registered under this name by the time this runs, because the
            // result is used directly.
            UIItemFinderScreenComponent view = RegisterComponent.GetComponent<UIItemFinderScreenComponent>( "ItemFinderScreen" );

            if ( _encounters )
            {
                view.EnableEncounters( _enable, false );
            }
            if ( _gacha )
            {
                view.EnableGachaCell( _enable );
            }
            if ( _forge )
            {
                view.EnableForgeCell( _enable );
            }
            if ( _scrollView )
            {
                view.EnableScrollView( _enable );
            }
            if ( _closeButton )
            {
                view.EnableCloseButton( _enable );
            }
        }
    }
}
