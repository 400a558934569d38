/*
 * Queues command groups and runs them one at a time. ExecutePendingCommands starts the chain. Each
 * group's completion event unsubscribes the handler, disposes the group and starts the next one.
 * An empty queue ends the current stage state unless that state is already idle. A coroutine
 * started in the constructor updates the running group at the end of every frame until
 * Uninitialize stops it, and the camera helpers forward to the camera manager.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Lorrorio.Core;
using UnityEngine;

public class CommandManager
{
	private readonly Queue<CommandGroup> _commandGroupQueue;
	private CommandGroup _currentCommandGroup;

	private readonly CommandCrafter _commandCrafter;
	private readonly TargetController _targetController;

	private Task _updateTask;

	public CommandManager()
	{
		_targetController = new TargetController();
		_commandGroupQueue = new Queue<CommandGroup>();
		_commandCrafter = new CommandCrafter();
		// The update loop runs for as long as this manager does, until Uninitialize is called.
		_updateTask = new Task(Update(), true);
	}

	public CommandCrafter CommandCrafter { get { return _commandCrafter; } }
	public CommandGroup CurrentCommandGroup { get { return _currentCommandGroup; } }
	public TargetController TargetController { get { return _targetController; } }

	public void Uninitialize()
	{
		_updateTask.Stop();
		_updateTask = null;
	}

	private IEnumerator Update()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();

			if (_currentCommandGroup != null)
			{
				_currentCommandGroup.Update();
			}
		}
	}

	public void AddCommandGroup(CommandGroup commandGroup)
	{
		_commandGroupQueue.Enqueue(commandGroup);
	}

	public bool HasPendingCommands()
	{
		return _commandGroupQueue.Count > 0;
	}

	public void ExecutePendingCommands()
	{
		// Call only when no group is running, because the next group replaces _currentCommandGroup
		// directly.
		ExecuteNextCommand();
	}

	public void PlayCameraIntro(int team)
	{
		// Copies the queue so the first group can be read without dequeuing it.
		List<CommandGroup> commandList = _commandGroupQueue.ToList();
		if (commandList.Count > 0)
		{
			CommandGroup commandGroup = commandList[0];
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
			gameplayManager.CameraManager.PlayCameraIntro(commandGroup, team);
		}
	}

	public void PlayCameraOutro()
	{
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		gameplayManager.CameraManager.PlayCameraOutro();
	}

	public void PlayStandardCameraReposition()
	{
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		new Task(gameplayManager.CameraManager.PlayStandardCameraTranslation(), true);
	}

	public void PlayCameraGameOver()
	{
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		gameplayManager.CameraManager.PlayGameOverTranslation();
	}

	private void ExecuteNextCommand()
	{
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		// Once the game is over, every queued group is dropped and nothing runs.
		if (gameplayManager.StageManager.IsGameOver) 
		{
			_commandGroupQueue.Clear();
			return;
		}

		if (_commandGroupQueue.Count > 0)
		{
			_currentCommandGroup = _commandGroupQueue.Dequeue();
			_currentCommandGroup.CommandGroupCompleted += OnCommandGroupCompleted;
			// Only the first pending command decides whether execution is deferred; the group is
			// expected to contain one.
			BaseCommand command = _currentCommandGroup.CommandList.FirstOrDefault(c => c.State == ECommandState.Pending);
			if (command.IsRepeat)
			{
				new Task(ExecuteOnNextFrame(), true);
			}
			else
			{
				_currentCommandGroup.Execute();
			}
		}
		else if (gameplayManager.StageManager.CurrentStageState != StageState.Idle)
		{
			// With the queue drained the stage moves on, but an idle stage is left alone.
			EStageEvents.FinishStageState();
		}
	}

	private IEnumerator ExecuteOnNextFrame()
	{
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		CharacterComponent character = gameplayManager.StageManager.PlayerManager.CurrentCharacter;
		int paramActionStance = Animator.StringToHash("ParamActionStance");
		// Syncs the action-stance parameter of the current player's character with its active
		// ability, then waits one frame before executing the group.
		if (character.CharacterAnimator.CharacterAnimator.GetInteger(paramActionStance) != (int)character.ActiveAbility)
		{
			character.CharacterAnimator.SetInteger(paramActionStance, (int)character.ActiveAbility);
		}
		yield return null;
		_currentCommandGroup.Execute();
	}

	private void OnCommandGroupCompleted()
	{
		// Unsubscribing before disposing keeps the group's event from holding this manager; after
		// that the chain continues.
		_currentCommandGroup.CommandGroupCompleted -= OnCommandGroupCompleted;
		_currentCommandGroup.Dispose();
		_currentCommandGroup = null;
		ExecuteNextCommand();
	}
}
