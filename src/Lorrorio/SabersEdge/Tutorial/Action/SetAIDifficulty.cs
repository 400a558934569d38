/*
 * On enable, looks up the AI difficulty with id _aiDifficultyId and applies it to the AI player's
 * squad agents; an unknown id changes nothing.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SetAIDifficulty : MonoBehaviour
    {
        [SerializeField]
        private string _aiDifficultyId;

        private void OnEnable()
        {
            var diff = ServiceLocator.Get<IDataService>().AIDifficulties.FirstOrDefault(a => a.Id == _aiDifficultyId);
            if (diff != null)
                DataManager.Instance.AIPlayer.Squad.SetAgentsDifficulty(diff);
        }
    }
}
