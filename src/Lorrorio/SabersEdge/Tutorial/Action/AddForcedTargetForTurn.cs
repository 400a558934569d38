/*
 * When enabled, adds chosen enemy characters as forced targets for the turn on the target
 * controller, picking each one by its position in the enemy list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class AddForcedTargetForTurn : MonoBehaviour
    {
        [SerializeField]
        private List<int> _characterIndexes;

        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            List<CharacterComponent> playerCharacters = manager.StageManager.PlayerManager.EnemyCharacters.ToList();

            // Indexes at or past the enemy count are skipped, so with three enemies and indexes
            // [0, 5] only the first enemy is added.
            foreach ( int index in _characterIndexes )
            {
                if ( index < playerCharacters.Count )
                {
                    manager.StageManager.CommandManager.TargetController.AddForcedTargetForTurn( playerCharacters[index] );
                }
            }
        }
    }
}
