/*
 * Carries the tutorial id string given at construction, stored as is, including null, and readable
 * through TutorialId.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class TutorialCompletedEvent
    {
        string _tutorialId;
        public TutorialCompletedEvent(string tutorialId)
        {
            _tutorialId = tutorialId;
        }

        public string TutorialId
        {
            get { return _tutorialId; }
        }
    }
}
