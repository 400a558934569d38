/*
 * When enabled, turns chosen sections of the multiplayer event view on or off: the tabs, the match
 * list, the match scroll view and the close button, each only if its flag is checked.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class EnableMultiplayerMenuSections : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        [SerializeField]
        [Header("Sections")]
        private bool _tabs;
        [SerializeField]
        private bool _matches;
        [SerializeField]
        private List<int> _matchesIndexExceptions;
        [SerializeField]
        private bool _matchesScrollView;
        [SerializeField]
        private bool _closeButton;

        private void OnEnable()
        {
            UIMultiplayerEventView view = RegisterComponent.GetComponent<UIMultiplayerEventView>( "MultiplayerEventView" );

            if ( _tabs )
            {
                view.EnableTabs( _enable );
            }
            if ( _matches )
            {
                // The match exception indexes are passed straight to the view together with the
                // state; this class does not read them itself.
                view.EnableMatches( _enable, _matchesIndexExceptions );
            }
            if ( _matchesScrollView )
            {
                view.EnableMatchesScrollView( _enable );
            }
            if ( _closeButton )
            {
                view.EnableCloseButton( _enable );
            }
        }
    }
}
