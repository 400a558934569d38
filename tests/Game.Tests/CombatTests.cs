/*
 * Tests SequenceManager. A sequence is created under a string id and actions are attached to
 * trigger names. Trigger runs the attached actions only for a started sequence, either at once or,
 * when delayed, on the OnGameplayUpdate call that finds it due by EngineHost time. Each action
 * writes a line to a shared list, so the list's contents and order show what ran and when.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// Records the name, the trigger and, when parameters come, the first one. For example, trigger
    /// AttackOnHit with { "fromTrigger" } under name skill logs skill:AttackOnHit:fromTrigger,
    /// while a null parameter array logs just skill:AttackOnHit.
    /// </summary>
    private static Sequence.SequenceOperation Log(List<string> log, string name)
    {
        return (info, param) => log.Add(name + ":" + info.Trigger + (param != null ? ":" + param[0] : ""));
    }

    [Fact]
    public void SequenceRunsActionsOfATriggerInTheOrderAddedOnlyWhileStarted()
    {
        var manager = new SequenceManager();
        var log = new List<string>();
        manager.CreateSequence("42_attack", false);
        manager.AddActionToSequence("42_attack", "AttackOnHit", Log(log, "skill"));
        // This action's parameters are fixed at registration. The expected log shows it runs with
        // Level when StartSequence is called, ahead of every later trigger.
        manager.AddActionToSequence("42_attack", Sequence.TRIGGER_START, Log(log, "move"), new object[] { "Level" });
        manager.AddActionToSequence("42_attack", "AttackOnHit", Log(log, "targetHit"));

        manager.Trigger(new SequenceTriggerInfo("42_attack", "AttackOnHit", 0f), null);
        Assert.Empty(log);

        manager.StartSequence("42_attack");
        manager.Trigger(new SequenceTriggerInfo("42_attack", "AttackOnHit", 0f), new object[] { "fromTrigger" });
        // A trigger for an id that has no sequence is dropped without an error.
        manager.Trigger(new SequenceTriggerInfo("unknown", "AttackOnHit", 0f), null);

        Assert.Equal(new[] { "move:" + Sequence.TRIGGER_START + ":Level", "skill:AttackOnHit:fromTrigger", "targetHit:AttackOnHit:fromTrigger" }, log);
    }

    [Fact]
    public void DelayedTriggersFireWhenDueInDueOrderAndEndedSequencesGoQuiet()
    {
        EngineHost.Reset();
        var manager = new SequenceManager();
        var log = new List<string>();
        manager.CreateSequence("7_special", false);
        manager.AddActionToSequence("7_special", "Late", Log(log, "a"));
        manager.AddActionToSequence("7_special", "Early", Log(log, "b"));
        manager.StartSequence("7_special");

        // Time starts at zero after the reset, with delays 0.5 and 0.2. After one 0.3 frame only
        // Early is due; after the second, at 0.6, Late follows.
        manager.Trigger(new SequenceTriggerInfo("7_special", "Late", 0.5f), null);
        manager.Trigger(new SequenceTriggerInfo("7_special", "Early", 0.2f), null);
        manager.OnGameplayUpdate();
        Assert.Empty(log);

        EngineHost.Frame(0.3f);
        manager.OnGameplayUpdate();
        Assert.Equal(new[] { "b:Early" }, log);
        EngineHost.Frame(0.3f);
        manager.OnGameplayUpdate();
        Assert.Equal(new[] { "b:Early", "a:Late" }, log);

        // Ending waits a frame; a sequence created again under the id meanwhile is kept.
        IEnumerator end = manager.EndSequence("7_special", true);
        Assert.True(end.MoveNext());
        // Between the first and second step of the end, the ended sequence no longer runs actions,
        // so the count stays at three.
        manager.Trigger(new SequenceTriggerInfo("7_special", "Early", 0f), null);
        Assert.Equal(3, log.Count);
        manager.CreateSequence("7_special", false);
        manager.AddActionToSequence("7_special", "Early", Log(log, "c"));
        manager.StartSequence("7_special");
        Assert.False(end.MoveNext());
        manager.Trigger(new SequenceTriggerInfo("7_special", "Early", 0f), null);
        Assert.Equal("c:Early", log[log.Count - 1]);
    }
}
