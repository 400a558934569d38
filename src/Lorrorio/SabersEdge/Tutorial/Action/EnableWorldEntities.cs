/*
 * When enabled, sets which world map quest markers the player can click, in two passes over the
 * shared world data. The first pass sets clickability for every quest type, and the second sets it
 * for every world entity. In both passes, quest types in the exception list get the opposite of
 * the enable state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class EnableWorldEntities : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        [SerializeField]
        private List<QuestType> _questTypeExceptions;

        /// <summary>
        /// When set, at most one entity gets the exception treatment.
        /// </summary>
        [SerializeField]
        private bool _limitToOneException = true;

        [SerializeField]
        private bool _exceptionsMustFulfilledAdvancedRulesConditions;

        private void OnEnable()
        {
            WorldDataComponent worldData = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");

            foreach ( QuestType type in System.Enum.GetValues( typeof( QuestType ) ) )
            {
                if ( _questTypeExceptions.Contains( type ) )
                {
                    worldData.SetQuestTypeCanBeClicked( type, !_enable );
                }
                else
                {
                    worldData.SetQuestTypeCanBeClicked( type, _enable );
                }
            }

            IEnumerable<WorldEntity> entities = worldData.Entities;
            // Sorting on the negated condition puts entities whose first quest meets its advanced
            // rules for the crew first, since false orders before true. That way a limited single
            // exception goes to such a quest whenever one exists.
            entities = entities.OrderBy(e => !e.QuestNavigationInfo.Data.Quests[0].AdvancedRulesConditionsFulfilled(DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters));

            var exceptionApplied = false;
            foreach ( WorldEntity entity in entities )
            {
                if ( _questTypeExceptions.Contains( entity.QuestNavigationInfo.Data.QuestType ) )
                {
                    if ( !_exceptionsMustFulfilledAdvancedRulesConditions || entity.QuestNavigationInfo.Data.Quests[0].AdvancedRulesConditionsFulfilled(DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters))
                    {
                        // Example: enable false, limit on, two entities of an exception type: the
                        // first in sorted order becomes clickable and the second stays
                        // unclickable.
                        if ( !_limitToOneException || !exceptionApplied )
                        {
                            exceptionApplied = true;
                            entity.SetCanBeClicked( !_enable );
                        }
                        else
                        {
                            entity.SetCanBeClicked( _enable );
                        }

                        continue;
                    }
                }

                // Entities of other types, and exception entities that fail a required condition,
                // take the plain enable state.
                entity.SetCanBeClicked( _enable );
            }
        }
    }
}
