/*
 * On enable, sets the health of one character in the running stage, picked by _index from the
 * player characters, or from the enemy characters when _player is false.
 */
using System.Linq;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class SetCharacterHealth : MonoBehaviour
	{
		[SerializeField]
		private int _index;

		[SerializeField]
		private bool _player;

		[SerializeField]
		private int _health;

		private void OnEnable()
		{
			var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
			var characters = _player ? gameplayManager.StageManager.PlayerManager.PlayerCharacters.ToList() : gameplayManager.StageManager.PlayerManager.EnemyCharacters.ToList();
			// An index at or past the list's count is ignored.
			if (characters.Count > _index)
			{
				characters[_index].Character.Health = _health;
			}
		}
	}
}
