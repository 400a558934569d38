using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The opponent's fighters. On an AI turn, Prepare lets the agent of the fighter whose turn it is
/// choose its chain after a short pause, queues the resulting commands and ends the Idle stage
/// state; a fighter with no agent or no usable chain skips its turn. Nothing is played once the
/// game is over.
/// </summary>
public class AISquad
{
    private const float kThinkingTime = 1f;

    private readonly List<AIAgent> _agents = new List<AIAgent>();
    private bool _focusAllowed = true;
    private Task _turnTask;

    public void Add(AIAgent agent)
    {
        _agents.Add(agent);
    }

    public void SetFocusedAllowed(bool allowed)
    {
        _focusAllowed = allowed;
    }

    public void SetAgentsDifficulty(AIDifficulty difficulty)
    {
        foreach (AIAgent agent in _agents)
        {
            agent.Difficulty = difficulty;
        }
    }

    public void Prepare()
    {
        _turnTask = new Task(PlayTurn(), true);
    }

    public void Uninitialize()
    {
        if (_turnTask != null)
        {
            _turnTask.Stop();
            _turnTask = null;
        }
        _agents.Clear();
    }

    private IEnumerator PlayTurn()
    {
        yield return new WaitForSeconds(kThinkingTime);

        StageManager stageManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager;
        _turnTask = null;
        if (stageManager.IsGameOver)
        {
            yield break;
        }

        CharacterComponent current = stageManager.PlayerManager.CurrentCharacter;
        AIAgent agent = _agents.Find(a => a.Character == current);
        ComboInfo combo = agent != null ? agent.ChooseCombo(_focusAllowed) : null;

        if (GameplayConfig.LOG_AI_DECISIONS)
        {
            Debug.Log("AI turn of " + (current != null ? current.name : "nobody") + ": " + (combo != null ? combo.ToString() : "skip"));
        }

        CommandCrafter crafter = stageManager.CommandManager.CommandCrafter;
        stageManager.AddCommands(combo != null ? crafter.CreateCommands(combo) : crafter.SkipTurn());
        EStageEvents.FinishStageState();
    }
}
