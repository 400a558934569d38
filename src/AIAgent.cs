using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

/// <summary>
/// Plays one opponent fighter. The AI has no grid of its own: on its turn the agent picks one of
/// its fighter's tile types, weighted as in the fighter's tile distribution, and a chain force
/// within its difficulty's bounds, and turns that chain into the fighter's commands.
/// </summary>
public class AIAgent
{
    private readonly CharacterComponent _character;
    private readonly BehaviorType _behavior;
    private readonly ActionModifiers _actionModifiers;
    private AIDifficulty _difficulty;

    /// <summary>
    /// Without a difficulty, the configured default difficulty is used.
    /// </summary>
    public AIAgent(CharacterComponent character, BehaviorType behavior, ActionModifiers actionModifiers, AIDifficulty difficulty)
    {
        _character = character;
        _behavior = behavior;
        _actionModifiers = actionModifiers;
        Difficulty = difficulty;
    }

    public CharacterComponent Character
    {
        get { return _character; }
    }

    public AIDifficulty Difficulty
    {
        get { return _difficulty; }
        set { _difficulty = value ?? DataManager.Instance.GameConfiguration.AIConfiguration.DefaultDifficulty; }
    }

    /// <summary>
    /// The chain for this turn, or null when the fighter has no usable tile type (as for the
    /// player's tiles, a type whose ability a buff prevents is not usable). Force is drawn
    /// between the tuned minimum and maximum, both included; a chain at the maximum is a focus
    /// chain when focus is allowed.
    /// </summary>
    public ComboInfo ChooseCombo(bool focusAllowed)
    {
        List<TileWeight> usable = _character.Character.OffensiveSkills.TileDistribution
            .Where(w => w.Weight > 0 && w.Type.Skill != null && IsAction(w.Type.AbilityType)
                && _character.BuffModifiers.CanUseAbilityType(w.Type.AbilityType))
            .ToList();
        if (usable.Count == 0)
        {
            return null;
        }

        double roll = Random.value * usable.Sum(w => w.Weight);
        TileWeight chosen = usable[usable.Count - 1];
        foreach (TileWeight weight in usable)
        {
            if (roll < weight.Weight)
            {
                chosen = weight;
                break;
            }
            roll -= weight.Weight;
        }

        ITuningService tuning = ServiceLocator.Get<ITuningService>();
        int minForce = tuning.GetMinChainForce(_difficulty);
        int maxForce = Mathf.Max(minForce, tuning.GetMaxChainForce(_difficulty));
        int force = Mathf.Min(maxForce, minForce + (int)(Random.value * (maxForce - minForce + 1)));

        List<ConnectionInfo> connections = new List<ConnectionInfo> { new ConnectionInfo(_character, chosen.Type, force) };
        return new ComboInfo(connections, focusAllowed && force == maxForce);
    }

    private static bool IsAction(AbilityType abilityType)
    {
        return abilityType == AbilityType.AttackMelee || abilityType == AbilityType.AttackRanged
            || abilityType == AbilityType.Special || abilityType == AbilityType.Faction;
    }
}
