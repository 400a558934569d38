using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the fight's animation sequences by id. Commands and animators build a sequence
/// (CreateSequence, AddActionToSequence), start it, and the animation events reach it through
/// Trigger. A trigger with a delay waits in a queue that the GameplayManager's update drains.
/// </summary>
public class SequenceManager
{
    private class DelayedTrigger
    {
        public SequenceTriggerInfo Info;
        public object[] Params;
        public float DueTime;
    }

    private readonly Dictionary<string, Sequence> _sequences = new Dictionary<string, Sequence>();
    private readonly List<DelayedTrigger> _delayedTriggers = new List<DelayedTrigger>();

    /// <summary>
    /// Replaces any sequence already under this id, so a command reusing a character's id starts
    /// from an empty action list.
    /// </summary>
    public void CreateSequence(string sequenceID, bool withFlow)
    {
        _sequences[sequenceID] = new Sequence(withFlow);
    }

    public void AddActionToSequence(string sequenceID, string trigger, Sequence.SequenceOperation operation, object[] paramObject = null)
    {
        _sequences[sequenceID].AddAction(trigger, operation, paramObject);
    }

    /// <summary>
    /// Lets the sequence react to triggers and sends it TRIGGER_START. Starting it again sends
    /// TRIGGER_START again.
    /// </summary>
    public void StartSequence(string sequenceID)
    {
        Sequence sequence = _sequences[sequenceID];
        sequence.Start();
        sequence.Run(new SequenceTriggerInfo(sequenceID, Sequence.TRIGGER_START, 0f), null);
    }

    /// <summary>
    /// Fires at once without a delay; with one, fires from OnGameplayUpdate once the delay has
    /// passed, in due order. A trigger for an unknown or stopped sequence does nothing.
    /// </summary>
    public void Trigger(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        if (triggerInfo.Delay > 0f)
        {
            _delayedTriggers.Add(new DelayedTrigger { Info = triggerInfo, Params = paramObject, DueTime = Time.time + triggerInfo.Delay });
            return;
        }

        Sequence sequence;
        if (_sequences.TryGetValue(triggerInfo.SequenceID, out sequence))
        {
            sequence.Run(triggerInfo, paramObject);
        }
    }

    /// <summary>
    /// Run as a coroutine: waits one frame, so the triggers of this frame still reach the sequence,
    /// then stops it, and removes it when destroy is set. A sequence created again under the same id
    /// in the meantime is left alone.
    /// </summary>
    public IEnumerator EndSequence(string sequenceID, bool destroy)
    {
        Sequence sequence;
        if (!_sequences.TryGetValue(sequenceID, out sequence))
        {
            yield break;
        }

        yield return null;

        sequence.Stop();
        Sequence current;
        if (destroy && _sequences.TryGetValue(sequenceID, out current) && current == sequence)
        {
            _sequences.Remove(sequenceID);
        }
    }

    /// <summary>
    /// Called every frame: fires the delayed triggers that are due, earliest first.
    /// </summary>
    public void OnGameplayUpdate()
    {
        List<DelayedTrigger> due = _delayedTriggers.FindAll(t => t.DueTime <= Time.time);
        if (due.Count == 0)
        {
            return;
        }

        _delayedTriggers.RemoveAll(t => due.Contains(t));
        // A stable sort, so triggers due at the same time fire in the order they were sent.
        foreach (DelayedTrigger trigger in due.OrderBy(t => t.DueTime))
        {
            Sequence sequence;
            if (_sequences.TryGetValue(trigger.Info.SequenceID, out sequence))
            {
                sequence.Run(trigger.Info, trigger.Params);
            }
        }
    }
}
