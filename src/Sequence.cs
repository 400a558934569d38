using System.Collections.Generic;

/// <summary>
/// A named list of actions, each waiting for one trigger. A trigger runs its actions in the order
/// they were added. The sequence reacts to triggers only between StartSequence and EndSequence.
/// </summary>
public class Sequence
{
    /// <summary>
    /// The trigger that StartSequence sends.
    /// </summary>
    public const string TRIGGER_START = "SequenceStart";

    public delegate void SequenceOperation(SequenceTriggerInfo triggerInfo, object[] paramObject);

    private class Entry
    {
        public string Trigger;
        public SequenceOperation Operation;
        public object[] Params;
    }

    private readonly List<Entry> _actions = new List<Entry>();
    private readonly List<string> _triggerOrder = new List<string>();
    private readonly bool _withFlow;
    private int _flowIndex;

    public Sequence(bool withFlow)
    {
        _withFlow = withFlow;
    }

    public bool IsRunning { get; private set; }

    public void AddAction(string trigger, SequenceOperation operation, object[] paramObject)
    {
        _actions.Add(new Entry { Trigger = trigger, Operation = operation, Params = paramObject });
        if (!_triggerOrder.Contains(trigger))
        {
            _triggerOrder.Add(trigger);
        }
    }

    public void Start()
    {
        IsRunning = true;
        _flowIndex = 0;
    }

    public void Stop()
    {
        IsRunning = false;
    }

    /// <summary>
    /// Runs the actions waiting for this trigger; an action added without parameters gets the
    /// trigger's. With flow, the sequence only moves forward: a trigger whose first action was
    /// added before the last trigger's is ignored.
    /// </summary>
    public void Run(SequenceTriggerInfo triggerInfo, object[] triggerParams)
    {
        if (!IsRunning)
        {
            return;
        }

        if (_withFlow)
        {
            int index = _triggerOrder.IndexOf(triggerInfo.Trigger);
            if (index < _flowIndex)
            {
                return;
            }
            _flowIndex = index;
        }

        // A copy, since an action may add to or end this sequence.
        foreach (Entry action in _actions.ToArray())
        {
            if (action.Trigger == triggerInfo.Trigger)
            {
                action.Operation(triggerInfo, action.Params ?? triggerParams);
            }
        }
    }
}
