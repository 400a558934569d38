/*
 * Tracks one applied buff: it wraps shared BuffData, counts down its turns and forwards lifecycle
 * events (apply, end of turn, ability use, remove) to each effect in the data's effect list,
 * passing a BuffInfos that holds the owning character and level. Init must run before the event
 * methods and Level, since they read _buffInfos. Setting the buff permanent overrides both its
 * duration and every removal condition.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class Buff
{
    private int _turnsRemaining;
    private bool _isPermanent;
    private BuffData _data;
    private BuffInfos _buffInfos;
    
    public Buff(BuffData data)
    {
        _data = data;
    }

    /// <summary>
    /// A duration of -1 from the level table means the buff never counts down.
    /// </summary>
    public bool IsInfinite => IsPermanent || _turnsRemaining == -1;

    public bool IsPermanent => _isPermanent;

    public void Init(CharacterComponent character, int level)
    {
        _turnsRemaining = SkillHelper.GetValueForLevel<int>(_data.TurnDurationLvls, level);
        _buffInfos = new BuffInfos()
        {
            Character = character,
            Level = level,
        };
    }

    public void SetAsPermanentBuff(bool permanent)
    {
        _isPermanent = permanent;
    }

    public void OnApply()
    {
        foreach (var buffEffect in BuffEffects)
        {
            buffEffect.OnApply(_buffInfos);
        }
    }

    public void OnEndOfTurn()
    {
        foreach (BuffEffectBase buffEffect in BuffEffects)
        {
            buffEffect.OnEndOfTurn(_buffInfos);
        }

        // Effects run before the decrement, and the guard stops the counter below zero; for
        // example, a duration of 2 reaches 0 after two end-of-turn calls.
        if (!IsInfinite && _turnsRemaining > 0)
        {
            _turnsRemaining--;
        }
    }

    public void OnAbility(AbilityType abilityType)
    {
        foreach (BuffEffectBase buffEffect in BuffEffects)
        {
            buffEffect.OnAbility(_buffInfos, abilityType);
        }
    }

    public void OnRemove()
    {
        foreach (BuffEffectBase buffEffect in BuffEffects)
        {
            buffEffect.OnRemove(_buffInfos);
        }
    }

    public List<BuffEffectBase> BuffEffects => _data.BuffEffectDatas;
    
    public bool RemovedOnDamage => !IsPermanent && _data.RemovedOnDamage;
    
    public bool RemovedOnHeal => !IsPermanent && _data.RemovedOnHeal;
    
    public bool RemovedOnMove => !IsPermanent && _data.RemoveOnAbility != null && _data.RemoveOnAbility.Contains(AbilityType.Move);

    public bool RemovedOnAbility(AbilityType ability) => !IsPermanent && _data.RemoveOnAbility != null && _data.RemoveOnAbility.Contains(ability);

    public bool IsFinished()
    {
        // A level duration of 0 makes the buff finished straight after Init.
        return !IsInfinite && _turnsRemaining == 0;
    }

    public BuffConnotation BuffConnotation => _data.BuffInfo == null ? BuffConnotation.Beneficial : _data.BuffInfo.BuffConnotation;

    public string Id => _data.BuffInfo == null ? string.Empty : _data.BuffInfo.Id;

    /// <summary>
    /// Without a BuffInfo the buff never stacks, even when permanent; with one, permanence makes it
    /// stackable.
    /// </summary>
    public bool IsStackable => _data.BuffInfo == null ? false : _isPermanent || _data.BuffInfo.IsStackable;

    public BuffInfo BuffInfo => _data.BuffInfo;

    public BuffData BuffData => _data;

    public int Level => _buffInfos.Level;
}
