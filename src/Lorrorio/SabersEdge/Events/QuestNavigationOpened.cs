/*
 * Wraps one QuestType value, which the constructor sets and a get-only property exposes, with no
 * setter.
 */
using Lorrorio.SabersEdge.Data;
namespace Lorrorio.SabersEdge.Events
{
    public class QuestNavigationOpened
    {
        private QuestType _questType;
        public QuestNavigationOpened(QuestType questType)
        {
            _questType = questType;
        }
        public QuestType QuestType
        {
            get
            {
                return _questType;
            }
        }
    }
}
