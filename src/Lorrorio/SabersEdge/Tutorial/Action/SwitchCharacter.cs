/*
 * In Start rather than OnEnable, rotates the registered grid to the crew character with id
 * _staticId, so it runs once per object lifetime.
 */
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class SwitchCharacter : MonoBehaviour
	{
		[SerializeField]
		private string 	_staticId;
		[SerializeField]
		private bool   _instant;

		private void Awake() {
		}

		private void Start () {
			var character = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(_staticId, false);
			var grid = RegisterComponent.GetComponent<GridComponent>("Grid");
			grid.Rotate(character);
		}
	}
}
