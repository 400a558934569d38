/// <summary>
/// One trigger sent to a sequence: the sequence's id, the trigger name its actions wait for, and
/// the delay in seconds before it fires (0 fires at once).
/// </summary>
public class SequenceTriggerInfo
{
    public readonly string SequenceID;
    public readonly string Trigger;
    public readonly float Delay;

    public SequenceTriggerInfo(string sequenceID, string trigger, float delay)
    {
        SequenceID = sequenceID;
        Trigger = trigger;
        Delay = delay;
    }
}
