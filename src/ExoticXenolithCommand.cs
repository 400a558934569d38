/*
 * When the command starts, every opponent not yet defeated takes the configured xenolith damage,
 * and the xenolith effect and label are spawned. An AI character's opponents are the player's
 * characters; any other character's opponents are the enemies.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Skills;

/// <summary>
/// Exotic xenolith: every standing opponent of the character takes the configured xenolith damage.
/// </summary>
public class ExoticXenolithCommand : BaseExoticCommand
{
    public ExoticXenolithCommand(CharacterComponent character) : base(character)
    {
    }

    protected override void OnCommandStart()
    {
        int damage = DataManager.Instance.GameConfiguration.CommandConfiguration.ExoticXenolithDamage;
        IEnumerable<CharacterComponent> opponents = _character.IsAIPlayer ? _stageManager.PlayerManager.PlayerCharacters : _stageManager.PlayerManager.EnemyCharacters;
        // ToList collects the opponents first, so a defeat during the loop does not change which
        // characters are walked.
        foreach (CharacterComponent opponent in opponents.Where(c => !c.IsDefeated()).ToList())
        {
            opponent.ApplyAttackDamage(new ActionInfos { Amount = -damage });
        }
        SpawnFX("Prefab_FX_Exotic_Xenolith", "UI_InGame_Exotic_Xenolith");
    }
}
