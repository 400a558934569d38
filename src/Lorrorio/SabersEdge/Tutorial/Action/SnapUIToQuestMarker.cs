/*
 * Moves a UI object over the map location of a quest's world entity, projecting that location
 * through the main camera to screen space and back through the UI camera, then adding _offset.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class SnapUIToQuestMarker : MonoBehaviour
    {
		[SerializeField]
		QuestType _questType;
		[SerializeField]
		Vector3 _offset;
		[SerializeField]
		GameObject _uiObject;
		[SerializeField]
		bool _mustFulfilledAdvancedRulesConditions;

		void OnEnable()
        {
            var mainCamera = GameObject.FindGameObjectWithTag("MainCamera").camera;
            var uiCamera = GameObject.FindGameObjectWithTag("UI_Camera").camera;
			var worldDataComponent = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
			// Puts entities whose first quest fulfils the advanced-rules conditions for the crew
			// first, since false sorts before true, so such an entity wins over an earlier one of
			// the same type.
			var entList = worldDataComponent.Entities.OrderBy(e => !e.QuestNavigationInfo.Data.Quests[0].AdvancedRulesConditionsFulfilled(DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters));
            foreach (var ent in entList)
            {
                if (ent.QuestNavigationInfo.Data.QuestType == _questType)
                {
					if(!_mustFulfilledAdvancedRulesConditions || ent.QuestNavigationInfo.Data.Quests[0].AdvancedRulesConditionsFulfilled(DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters))
					{
						var go = LocationNodeComponent.GetLocationNodeById(ent.QuestNavigationInfo.Location.Name);
						if(go == null)
						{
							continue;
						}
						var viewPos = mainCamera.WorldToScreenPoint(go.transform.position);
						var newPos = uiCamera.ScreenToWorldPoint(viewPos);
						// Zeroes depth to keep the object on the UI plane; _offset is then added
						// in local space.
						newPos.z = 0;
						_uiObject.transform.position = newPos;
						_uiObject.transform.localPosition += _offset;
						break;
					}
				}	
            }
		}
    }
}
