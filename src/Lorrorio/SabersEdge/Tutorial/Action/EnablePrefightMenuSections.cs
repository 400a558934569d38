/*
 * When enabled, turns chosen parts of the pre-fight panel on or off: the fight, cancel and
 * difficulty buttons, the scroll view, the character list, the player board slots and the tooltips
 * of either team. Each checked flag applies the single enable state to its part, and unchecked
 * parts are left as they are.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class EnablePrefightMenuSections : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        [SerializeField]
        [Header("Sections")]
        private bool _fightButton;
        [SerializeField]
        private bool _cancelButton;
        [SerializeField]
        private bool _difficultyButton;
        [SerializeField]
        private bool _scrollView;
        [SerializeField]
        private bool _characters;
        [SerializeField]
        private List<string> _characterIdExceptions;
        [SerializeField]
        private bool _playerTeamSlots;
        [SerializeField]
        private bool _playerTeamTooltips;
        [SerializeField]
        private bool _enemyTeamTooltips;

        private void OnEnable()
        {
            UIPrefightScreenComponent view = RegisterComponent.GetComponent<UIPrefightScreenComponent>( "Prefab_PreFightPanel" );

            if ( _fightButton )
            {
                view.EnableFightButton( _enable );
            }
            if ( _cancelButton )
            {
                view.EnableCancelButton( _enable );
            }
            if ( _difficultyButton )
            {
                view.EnableDifficultyButton( _enable );
            }
            if ( _scrollView )
            {
                view.EnableScrollView( _enable );
            }
            if ( _characters )
            {
                // Character ids in the exception list are handed to the view together with the
                // state.
                view.EnableCharacters( _enable, _characterIdExceptions );
            }
            if ( _playerTeamSlots )
            {
                view.EnableBoardSlots( _enable );
            }
            if ( _playerTeamTooltips )
            {
                // Both tooltip flags call the same view method: the player-team flag passes true
                // and the enemy-team flag passes false, so one action can reach either team or
                // both.
                view.EnableTeamTooltips(_enable, true);
            }
            if ( _enemyTeamTooltips )
            {
                view.EnableTeamTooltips(_enable, false);
            }
        }
    }
}
