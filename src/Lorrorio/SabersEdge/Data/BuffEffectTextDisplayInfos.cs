namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// The action a buff effect is asked about when the floating text of a trait is shown.
    /// </summary>
    public class BuffEffectTextDisplayInfos
    {
        public CharacterComponent Target { get; set; }

        public bool IsAoE { get; set; }

        public ActionOutcomeType ActionType { get; set; }
    }
}
