namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// A rule of an advanced fight, set up by the AdvancedFightRulesManager when the fight starts.
    /// </summary>
    public interface IFightRule : IComponent
    {
        void InitRule(AdvancedFightRulesManager manager);
    }
}
