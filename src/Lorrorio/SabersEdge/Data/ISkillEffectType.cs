namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// The view of every SkillEffectType* variant that a SkillEffect points to by id.
    /// </summary>
    public interface ISkillEffectType : IComponent
    {
        string SkillName { get; set; }

        string GetDescription(string localizedTargeting, int level);

        string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel);
    }
}
