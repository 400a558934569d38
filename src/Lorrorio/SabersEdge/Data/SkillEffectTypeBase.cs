/*
 * Serves as the shared base for skill effect types. It has ten event hooks that all forward to one
 * overridable DefaultBehavior, which does nothing here, plus empty description methods and a
 * helper for floating trait text. A subclass can override DefaultBehavior to react to every event
 * the same way, or override single hooks, which then bypass it. SkillName is stored here and used
 * when showing trait text.
 */
using Lorrorio.SabersEdge.Skills;

namespace Lorrorio.SabersEdge.Data
{
  public abstract class SkillEffectTypeBase
  {
    public string SkillName { get; set; }

    protected SkillEffectTypeBase()
    {
    }

    public virtual void OnSkill(SkillInfos infos, CharacterComponent target)
    {
      DefaultBehavior(infos, target);
    }

    public virtual void OnGameStart(GameStartInfos infos, CharacterComponent target)
    {
      DefaultBehavior(infos, target);
    }

    public virtual void OnTurnStart(TurnStartInfos infos, CharacterComponent target)
    {
      DefaultBehavior(infos, target);
    }

    public virtual void OnWillReceiveDamage(WillReceiveDamageInfos infos, CharacterComponent target)
    {
      DefaultBehavior(infos, target);
    }

    public virtual void OnHeal(HealInfos infos, CharacterComponent target)
    {
      DefaultBehavior(infos, target);
    }

    public virtual void OnAttack(AttackInfos infos, CharacterComponent target)
    {
      DefaultBehavior(infos, target);
    }

    public virtual void OnDefend(DefendInfos infos, CharacterComponent target)
    {
      DefaultBehavior(infos, target);
    }

    public virtual void OnApplyDamage(ApplyDamageInfos infos, CharacterComponent target)
    {
      DefaultBehavior(infos, target);
    }

    public virtual void OnReceiveDamage(ReceiveDamageInfos infos, CharacterComponent target)
    {
      DefaultBehavior(infos, target);
    }

    public virtual void OnBeingHealed(BeingHealedInfos infos, CharacterComponent target)
    {
      DefaultBehavior(infos, target);
    }

    /// <summary>
    /// Takes the common BaseSkillInfos type so that one override can serve every hook.
    /// </summary>
    protected virtual void DefaultBehavior(BaseSkillInfos infos, CharacterComponent target)
    {
    }

    public virtual string GetDescription(string localizedTargeting, int level)
    {
      return string.Empty;
    }

    public virtual string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
    {
      return string.Empty;
    }

    /// <summary>
    /// isPositive decides whether the name goes in the player slot or the enemy slot of the action
    /// text. The text is displayed through the floating text of the character's health component.
    /// </summary>
    protected void ShowSkillActionText(CharacterComponent characterComponent, bool isPositive)
    {
      var actionInfos = new ActionInfos();
      if (isPositive)
        actionInfos.TraitNamePlayer = SkillName;
      else
        actionInfos.TraitNameEnemy = SkillName;

      characterComponent.HealthComponent.FloatingTextComponent.ShowActionText(actionInfos);
    }
  }
}
