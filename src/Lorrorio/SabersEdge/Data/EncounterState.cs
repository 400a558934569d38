/*
 * Availability stages of an encounter; Unavailable is 0, the rest count up.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum EncounterState
    {
        Unavailable = 0,
        Playable,
        CurrentAvailable,
        CompletedReplayable,
        CompletedUnavailable
    }
}
