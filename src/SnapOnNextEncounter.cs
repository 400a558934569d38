/*
 * Points the world view at a quest navigator. After ForceShowSideQuest, the first side-quest
 * entity is used; otherwise it is the first main-quest entity.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

public class SnapOnNextEncounter : MonoBehaviour
{
    private bool _forceSideQuest = false;

    public float Offset = -120;

    private void Awake()
    {
    }

    private void OnDestroy()
    {
    }

    public void ForceShowSideQuest()
    {
        _forceSideQuest = true;
    }

    private void Snap()
    {
        var entities = RegisterComponent.GetComponent<WorldDataComponent>(CRegistryKey.WorldData).Entities;

        if (_forceSideQuest)
        {
            var snapOnSideQuestEntity =
                entities.FirstOrDefault(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Side);

            if (snapOnSideQuestEntity != null)
            {
                WorldUtils.LookAtQuestNavigator(snapOnSideQuestEntity.QuestNavigationInfo);
                // The flag is cleared only when a side quest is found. With none, it stays set and
                // the main-quest search runs.
                _forceSideQuest = false;
                return;
            }
        }

        foreach (var entity in entities)
        {
            if (entity.QuestNavigationInfo.Data.QuestType == QuestType.Main)
            {
                WorldUtils.LookAtQuestNavigator(entity.QuestNavigationInfo);
                // Only the first main quest is used; with none, the view does not move.
                return;
            }
        }
    }
}
