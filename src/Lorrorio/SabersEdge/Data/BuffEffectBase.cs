using System;

namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Base of the buff effects: a buff calls these as it is applied, at the end of each turn, when its holder uses an
    /// ability and when it is removed. An effect overrides the moments it acts on; the others do nothing.
    /// </summary>
    [Serializable]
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

        /// <summary>
        /// Whether the buff's name shows over the target for this action (false unless the effect says otherwise).
        /// </summary>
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
