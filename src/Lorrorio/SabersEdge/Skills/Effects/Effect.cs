namespace Lorrorio.SabersEdge.Skills.Effects
{
    /// <summary>
    /// Base of the effects a skill applies to a fighter. CharacterComponent names it (through a
    /// using alias) but uses no member of it, so it holds none.
    /// </summary>
    public abstract class Effect
    {
    }
}
