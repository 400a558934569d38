/*
 * Holds scenario types copied into a list at construction and looks them up by Id or by Name with
 * a linear first-match search. An unknown key returns null, and with duplicates the earliest in
 * input order wins.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
    public class ScenarioTypeDatabase
    {
        private List<ScenarioType> _scenarioTypes;

        public ScenarioTypeDatabase(IEnumerable<ScenarioType> scenarioTypes)
        {
            _scenarioTypes = scenarioTypes.ToList();
        }

        public IEnumerable<ScenarioType> ScenarioTypes
        {
            get
            {
                return _scenarioTypes;
            }
        }

        public ScenarioType GetScenarioTypeById(string id)
        {
            return _scenarioTypes.FirstOrDefault(c => c.Id == id);
        }

        public ScenarioType GetScenarioTypeByName(string name)
        {
            return _scenarioTypes.FirstOrDefault(c => c.Name == name);
        }
    }
}
