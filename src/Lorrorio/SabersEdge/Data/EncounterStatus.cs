/*
 * Possible outcomes of an encounter; Won is 0, then Lost and Abandoned.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum EncounterStatus
    {
        Won = 0,
        Lost,
        Abandoned
    }
}
