/*
 * Lists a character's crew state; values travel as plain integers, starting at zero.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum CharacterCrewState
    {
        Locked = 0,
        InCrew,
        InFight
    }
}
