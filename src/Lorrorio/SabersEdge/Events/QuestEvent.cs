/*
 * Quest and encounter payloads. QuestEvent stores a quest type that the started and won subclasses
 * pass through unchanged, two other classes each hold a single flag set at construction, and the
 * rest are empty markers.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Events
{
    public class QuestEvent
    {
        private QuestType _questType;

        public QuestEvent(QuestType questType)
        {
            _questType = questType;
        }

        public QuestType QuestType
        {
            get { return _questType; }
        }
    }

    public class QuestStartedEvent : QuestEvent
    {
        public QuestStartedEvent(QuestType questType) : base(questType)
        {
        }
    }

    /// <summary>
    /// Does not derive from QuestEvent, so it carries no quest type.
    /// </summary>
    public class QuestStartedFailedEvent
    {
    }

    public class QuestWonEvent : QuestEvent
    {
        public QuestWonEvent(QuestType questType) : base(questType)
        {
        }
    }

    /// <summary>
    /// Victory is fixed at construction; false covers every outcome that is not a victory.
    /// </summary>
    public class EncounterEndedEvent
    {
        private bool _victory;

        public EncounterEndedEvent(bool victory)
        {
            _victory = victory;
        }

        public bool Victory
        {
            get { return _victory; }
        }
    }

    public class QuestSimulationSucceded
    {
        private bool _rankedUp;

        public QuestSimulationSucceded(bool rankedUp)
        {
            _rankedUp = rankedUp;
        }

        public bool RankedUp
        {
            get { return _rankedUp; }
        }
    }

    public class ReputationRewardShownEvent
    {

    }

    public class QuestSimulationRewardPopupClosed
    {

    }

    public class OnRegionUnlockedAnimEndedEvent
    {
        
    }
}
