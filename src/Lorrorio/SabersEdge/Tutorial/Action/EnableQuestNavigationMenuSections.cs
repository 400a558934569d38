/*
 * When enabled, turns chosen parts of the quest navigation view on or off: its fight buttons,
 * scroll view and close button. The fight-button call also carries the options to leave out the
 * current fight button and to force the automaton buttons to show.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class EnableQuestNavigationMenuSections : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        [SerializeField]
        [Header("Sections")]
        private bool _fightButtons;
        [SerializeField]
        private bool _exceptCurrentFightButton;
        [SerializeField]
        private bool _forceShowAutomatonButtons;
        [SerializeField]
        private bool _scrollView;
        [SerializeField]
        private bool _closeButton;

        private void OnEnable()
        {
            UIQuestNavigationView view = RegisterComponent.GetComponent<UIQuestNavigationView>( "QuestNavigationView" );

            if ( _fightButtons )
            {
                // The two extra flags only take effect when fight buttons are selected; otherwise
                // they are never read.
                view.EnableEncounters( _enable, _exceptCurrentFightButton, _forceShowAutomatonButtons );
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
