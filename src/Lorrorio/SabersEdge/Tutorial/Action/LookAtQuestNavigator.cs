/*
 * On enable, scans the registered world entities in order and points the world view at the first
 * one whose quest navigation data has the inspector-set quest type.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class LookAtQuestNavigator : MonoBehaviour
	{
		[SerializeField]
		private QuestType _questType;

		private void OnEnable()
		{
			var worldDataComponent = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
            foreach (var worldEntity in worldDataComponent.Entities)
            {
                if(worldEntity.QuestNavigationInfo.Data.QuestType == _questType)
                {
                    WorldUtils.LookAtQuestNavigator(worldEntity.QuestNavigationInfo);
                    // Stops at the first match, so only one look-at call is made.
                    break;
                }
            }
		}
	}
}
