namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Base of the buff effects: each hook of a buff's life (applied, end of turn, ability used,
    /// removed) does nothing unless the effect overrides it, and an effect has no text and shows on
    /// no action unless it says otherwise.
    /// </summary>
    public abstract class BuffEffectBase
    {
        public virtual void OnApply(BuffInfos infos)
        {
        }

        public virtual void OnEndOfTurn(BuffInfos infos)
        {
        }

        public virtual void OnAbility(BuffInfos infos, AbilityType abilityType)
        {
        }

        public virtual void OnRemove(BuffInfos infos)
        {
        }

        public virtual bool ShouldShowOnAction(BuffEffectTextDisplayInfos infos)
        {
            return false;
        }

        public virtual string GetDescription(int level)
        {
            return string.Empty;
        }

        public virtual string GetLevelDiffDescription(int fromLevel, int toLevel)
        {
            return string.Empty;
        }
    }
}
