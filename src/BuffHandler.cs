/*
 * Keeps a character's regular buffs and trait buffs, adding them after a coroutine yield and
 * removing them on game events. Regular buffs are capped by the configured maximum; trait buffs
 * are not. The damage, heal, move, ability and end-of-turn hooks notify buffs where needed, then
 * pass a predicate to RemoveBuffs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using Lorrorio.Core;

public class BuffHandler
{
    private List<Buff> _activeBuffs = new List<Buff>();
    private List<Buff> _activeTraitBuffs = new List<Buff>();

    /// <summary>
    /// Scratch list reused by RemoveBuffs. Matches are collected here first because removing from
    /// _activeBuffs while enumerating it would throw.
    /// </summary>
    private List<Buff> _buffsToRemove = new List<Buff>(); 
  
    public event Action OnBuffsChanged = () => { };

    public void ApplyBuff(CharacterComponent character, Buff buff)
    {
        // The connotation check runs immediately, but the add itself is deferred. ApplyTrait has
        // no such check.
        if(!character.BuffModifiers.CanBeBuffed(buff.BuffConnotation))
        {
            return;
        }
        new Task(DelayedAddBuff(buff),true);
    }

    private IEnumerator DelayedAddBuff(Buff buff)
    {
        yield return null;
        
        // A non-stackable buff first removes every buff and trait with the same Id, which can also
        // free a slot before the cap check.
        if(!buff.IsStackable)
        {
            RemoveBuffs(b => b.Id == buff.Id);
        }

        // At the cap the oldest buff is ended and dropped. For example, with a maximum of 5 and
        // five active, index 0 goes and the new buff becomes the fifth.
        if(_activeBuffs.Count == DataManager.Instance.GameConfiguration.GameplayConfiguration.MaxBuffsAtSameTime)
        {
            _activeBuffs[0].OnRemove();
            _activeBuffs.RemoveAt(0);
        }

        buff.OnApply();
        _activeBuffs.Add(buff);

        // Notify that the active buffs changed
        if (OnBuffsChanged != null)
        {
            OnBuffsChanged();
        }
    }
    
    public void ApplyTrait( CharacterComponent character, Buff buff )
    {
        new Task(DelayedAddTrait(character, buff), true);
    }
    
    private IEnumerator DelayedAddTrait(CharacterComponent character, Buff buff)
    {
        yield return null;
        
        if(!buff.IsStackable)
        {
            RemoveBuffs(b => b.Id == buff.Id);
        }

        buff.OnApply();
        _activeTraitBuffs.Add(buff);
    }
    
    public void RemoveBuffs(Predicate<Buff> predicate, int quantity = -1, bool removeTraits = true)
    {
        var quantityRemoved = 0;
        _buffsToRemove.Clear();

        foreach (var buff in _activeBuffs)
        {
            // A quantity of -1 means no limit. Once the limit is reached, the loop keeps running
            // but adds nothing.
            if (quantity != -1 && quantityRemoved >= quantity) continue;

            if (predicate(buff))
            {
                _buffsToRemove.Add(buff);
                quantityRemoved++;
            }
        }

        foreach (var buff in _buffsToRemove)
        {
            buff.OnRemove();
            _activeBuffs.Remove(buff);
        }

        // The quantity limit does not apply here: every matching trait is ended, then RemoveAll
        // drops the same matches.
        if (removeTraits)
        {
            foreach (var buff in _activeTraitBuffs)
            {
                if(predicate(buff))
                {
                    buff.OnRemove();
                }
            }
            _activeTraitBuffs.RemoveAll(predicate);
        }

        // Notify the presence of removed buffs if any were actually removed
        if (quantityRemoved > 0 && OnBuffsChanged != null)
        {
            // Only regular removals are counted, so removing only traits raises no event.
            OnBuffsChanged();
        }
    }
    
    
    public void OnCharacterDamaged()
    {
        RemoveBuffs(b => b.RemovedOnDamage);
    }

    public void OnCharacterHealed()
    {
        RemoveBuffs(b => b.RemovedOnHeal);
    }

    public void OnCharacterMoved()
    {
        // Moving counts as a Move ability, so buffs reacting to that ability are handled before
        // the RemovedOnMove sweep.
        OnAbility(Lorrorio.SabersEdge.Data.AbilityType.Move);
        
        RemoveBuffs(b => b.RemovedOnMove);
    }

    public void OnEndOfTurn()
    {
        foreach (var buff in _activeBuffs)
        {
            buff.OnEndOfTurn();
        }
        
        foreach (var buff in _activeTraitBuffs)
        {
            buff.OnEndOfTurn();
        }

        // Buffs are ticked before the sweep, so one that finishes on this tick is removed in the
        // same call.
        RemoveBuffs(b => b.IsFinished());
    }

    public void OnAbility(Lorrorio.SabersEdge.Data.AbilityType abilityType)
    {
        foreach (var buff in _activeBuffs)
        {
            buff.OnAbility(abilityType);
        }
        
        foreach (var buff in _activeTraitBuffs)
        {
            buff.OnAbility(abilityType);
        }

        RemoveBuffs(b => b.RemovedOnAbility(abilityType));
    }

    public List<Buff> ActiveBuffs
    {
        get { return _activeBuffs; }
    }
    
    public List<Buff> ActiveTraitBuffs
    {
        get { return _activeTraitBuffs; }
    }
}

#region Temporary

public struct BuffInfos
{
	public CharacterComponent Character { get; set; }
    public int Level { get; set; }
}

#endregion
