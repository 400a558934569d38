/*
 * When enabled, tells the first GameOverComponent found in the scene not to go back to the world
 * map when the game ends.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class DoNotLoadWorldMapAtTheEnd : MonoBehaviour
    {
        private void OnEnable()
        {
            FindObjectOfType<GameOverComponent>().SetBackToWorldOnEndGame( false );
        }
    }
}
