namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// One of the conditions that must hold for a skill effect to activate.
    /// </summary>
    public interface ISkillEffectCondition : IComponent
    {
        string GetDescription();
    }
}
