namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// The action a buff effect is asked about before its name floats over a character.
    /// </summary>
    public class BuffEffectTextDisplayInfos
    {
        public CharacterComponent Target { get; set; }

        public bool IsAoE { get; set; }

        public ActionOutcomeType ActionType { get; set; }
    }
}
