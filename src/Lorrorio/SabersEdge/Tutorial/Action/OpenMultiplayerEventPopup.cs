/*
 * On enable, simulates a click on the first world entity with a multiplayer quest, skipping
 * entities without navigation info; does nothing if none exists.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action 
{
	public class OpenMultiplayerEventPopup : MonoBehaviour 
	{
		void OnEnable()
		{
			var worldDataComponent = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
			var mpEntity = worldDataComponent.Entities.FirstOrDefault(p => p.QuestNavigationInfo != null && p.QuestNavigationInfo.Data.QuestType == QuestType.Multiplayer);
			if (mpEntity != null)
			{
				mpEntity.OnEntityClicked();
			}
		}
	}
}
