/*
 * On enable, sets the global TutorialHelper multiplayer-tutorial flag to true.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action 
{
	public class SetInMultiplayerTutorial : MonoBehaviour
	{
		void OnEnable()
		{
			TutorialHelper.InMultiplayerTutorial = true;
		}
	}
}
