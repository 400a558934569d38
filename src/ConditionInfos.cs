/*
 * Property bag that groups a SkillTrigger with the characters, action flags, ability type and
 * SkillEffect involved, so they can be passed as one object.
 */
using Lorrorio.SabersEdge.Data;

public class ConditionInfos
{
    public SkillTrigger Trigger { get; set; }
    public CharacterComponent Character { get; set; }
    public CharacterComponent Target { get; set; }
    public CharacterComponent Caster { get; set; }
    public bool IsFocus { get; set; }
    public bool IsCritical { get; set; }
    public bool IsFumbled { get; set; }
    public AbilityType AbilityType { get; set; }
    public SkillEffect SkillEffect { get; set; }
}
