/*
 * When enabled, switches the grid manager's state machine to the configured grid state, passing
 * true as the second argument.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class ChangeGridState : MonoBehaviour
    {
        [SerializeField]
        private GridState _state;

        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            manager.GridManager.StateMachine.ChangeState( _state, true );
        }
    }
}
