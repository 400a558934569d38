/*
 * Sets up and tracks both sides of one encounter. The constructor claims board zones for the local
 * player and the AI opponent, and InitializeCharacterComponents then spawns the player's crew, the
 * AI squad and the AI's benched reinforcements. Characters spawned through InitializeCharacter or
 * added with UpdateAICharacterList are subscribed to defeat events; those handlers free board
 * cells and notify the stage manager and AI listeners. GetNextReinforcement pulls reinforcements
 * off the bench in queue order, and OnStageStateChanged checks for a wiped side whenever the stage
 * goes idle. On game over, SendGameOverEvent builds the rating and bonus totals, and Uninitialize
 * detaches handlers and drops all lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;

public class EncounterPlayerManager
{
	#region Attributes

	Lorrorio.SabersEdge.Player	_currentPlayer;
	Lorrorio.SabersEdge.AIPlayer	_currentOpponent;
	readonly StageManager		_stageManager;
	readonly GridManager		_gridManager;
	readonly Encounter		_encounter;
	/// <summary>
	/// Server time at construction; SendGameOverEvent subtracts it from the current server time to
	/// get the encounter duration.
	/// </summary>
	public readonly DateTime	StartTime;
	/// <summary>
	/// Local player's on-board characters, filled by InitializeCharacter.
	/// </summary>
	List<CharacterComponent>	_playerCharacters = new List<CharacterComponent>();
	/// <summary>
	/// AI characters on the board; a reinforcement only enters this list through
	/// UpdateAICharacterList.
	/// </summary>
	List<CharacterComponent>	_enemyCharacters = new List<CharacterComponent>();
	/// <summary>
	/// Benched AI reinforcements in the order GetNextReinforcement hands them out; index 0 is next.
	/// </summary>
	List<CharacterComponent>	_reinforcements = new List<CharacterComponent>();
	CharacterComponent		_currentCharacter;

	#endregion

	#region Constructor and Initialization

	/// <summary>
	/// Takes the stage and grid managers from the registered GameplayManager, makes the local
	/// player the active side and claims a board zone per player id; the zones must exist before
	/// InitializeCharacterComponents looks up empty cells by player id.
	/// </summary>
	public EncounterPlayerManager(Encounter encounter)
	{
		_encounter = encounter;
		StartTime = TimeTracker.Instance.ServerTime;
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		_stageManager = gameplayManager.StageManager;
		_gridManager = gameplayManager.GridManager;
		_currentPlayer = DataManager.Instance.CurrentPlayer;
		_currentOpponent = DataManager.Instance.AIPlayer;
		_currentPlayer.Active = true;
		_currentOpponent.Active = false;
		_stageManager.GameBoard.ClaimZoneForPlayer(_currentPlayer.Id);
		_stageManager.GameBoard.ClaimZoneForPlayer(_currentOpponent.Id);
	}

	#endregion Constructor and Initialization

	#region Accessors

	/// <summary>
	/// Reads the character set through CurrentCharacter and reports false while none is set.
	/// </summary>
	public bool IsCurrentPlayerAI { get { return _currentCharacter != null ? _currentCharacter.IsAIPlayer : false; } }

	public IEnumerable<CharacterComponent> PlayerCharacters { get { return _playerCharacters; } }

	public IEnumerable<CharacterComponent> EnemyCharacters { get { return _enemyCharacters; } }

	public List<CharacterComponent> ReinforcementCharacters { get { return _reinforcements; } }

	public Encounter CurrentEncounter { get { return _encounter; } }

	#endregion Accessors

	/// <summary>
	/// Detaches the defeat handlers before the lists are cleared, because the lists are the only
	/// record of which components were subscribed; benched reinforcements were never subscribed
	/// here.
	/// </summary>
	public void Uninitialize()
	{
		foreach (CharacterComponent character in _playerCharacters)
		{
			character.CharacterDefeatedEvent -= OnCharacterDefeated;
			character.CharacterDefeatedAnimationCompletedEvent -= OnCharacterDefeatedAnimationCompleted;
		}
		foreach (CharacterComponent character in _enemyCharacters)
		{
			character.CharacterDefeatedEvent -= OnCharacterDefeated;
			character.CharacterDefeatedAnimationCompletedEvent -= OnCharacterDefeatedAnimationCompleted;
		}
		_currentOpponent.Uninitialize();
		_currentOpponent = null;
		_currentPlayer = null;
		if (_playerCharacters != null)
		{
			_playerCharacters.Clear();
			_playerCharacters = null;
		}
		if (_enemyCharacters != null)
		{
			_enemyCharacters.Clear();
			_enemyCharacters = null;
		}
		if (_reinforcements != null)
		{
			_reinforcements.Clear();
			_reinforcements = null;
		}
	}

	/// <summary>
	/// Chooses by the local player's Active flag, which the constructor sets to true, so this
	/// returns the player list unless that flag is changed elsewhere;
	/// GetCurrentOpponentCharacterList is its mirror.
	/// </summary>
	public List<CharacterComponent> GetCurrentPlayerCharacterList()
	{
		return _currentPlayer.Active ? _playerCharacters : _enemyCharacters;
	}

	public List<CharacterComponent> GetCurrentOpponentCharacterList()
	{
		return _currentPlayer.Active ? _enemyCharacters : _playerCharacters;
	}

	/// <summary>
	/// Adds an AI character that arrives after setup and subscribes it to the same defeat handlers
	/// as characters spawned through InitializeCharacter.
	/// </summary>
	public void UpdateAICharacterList(CharacterComponent charComp)
	{
		_enemyCharacters.Add(charComp);
		charComp.CharacterDefeatedEvent += OnCharacterDefeated;
		charComp.CharacterDefeatedAnimationCompletedEvent += OnCharacterDefeatedAnimationCompleted;
	}

	/// <summary>
	/// Returns null when the bench is empty; otherwise takes the head of the queue, frees its bench
	/// cell, removes it and calls ShiftReinforcementBench so the remaining reinforcements fill the
	/// bench. Example: with three queued and two bench cells, taking the first leaves two, both
	/// then placed on the bench and made visible, including the one that was hidden.
	/// </summary>
	public CharacterComponent GetNextReinforcement()
	{
		if (_reinforcements.Count == 0)
		{
			return null;
		}

		CharacterComponent result = _reinforcements[0];
		BoardCell cell = _stageManager.GameBoard.GetBenchCellByContent(result);
		cell.Content = null;
		_reinforcements.Remove(result);
		ShiftReinforcementBench();

		return result;
	}

	/// <summary>
	/// Instanciate characters from the characters list recuperated from the player crew.
	/// This function also preinitialize the AI squad with the encounter enemies informations
	/// </summary>
	public void InitializeCharacterComponents()
	{
		List<Point> usedPositions = new List<Point>();
		int index = 0;
		// Crew positions for this encounter type set the order: the nth crew entry goes to the nth
		// configured player position, and entries beyond the number of positions are not spawned.
		List<CharacterCrewPosition> characterPositions = _currentPlayer.Tracking.GetCrewPositions(_encounter.Type);
		List<Point> horizontalPositions = DataManager.Instance.GameConfiguration.EncounterConfiguration.GetPlayerPositions();
		foreach (CharacterCrewPosition crewPosition in characterPositions)
		{
			if (index >= horizontalPositions.Count)
			{
				break;
			}
			Character character = _currentPlayer.Crew.ActiveCharacters.FirstOrDefault(c => c.Id == crewPosition.CharacterId);
			InitializePlayerCharacter(character, horizontalPositions[index], _currentPlayer);
			++index;
		}

		// Enemy positions are built once per encounter and reused on later initializations.
		if (_encounter.CurrentEnemyPositions.Count == 0)
		{
			_encounter.InitCurrentEnemyPositions();
		}

		usedPositions.AddRange(_encounter.CurrentEnemyPositions);
		index = 0;

		// Enemy data, position and difficulty share one index. Enemies past the end of
		// EnemyDifficulties get the configured default, so with two difficulties and three active
		// enemies the third uses the default.
		foreach (Character character in _currentOpponent.Crew.ActiveCharacters)
		{
			AIDifficulty difficulty;
			if (index < _encounter.EnemyDifficulties.Count)
			{
				difficulty = _encounter.EnemyDifficulties[index];
			}
			else
			{
				difficulty = DataManager.Instance.GameConfiguration.AIConfiguration.DefaultDifficulty;
			}
			InitializeAICharacter(character, _encounter.Enemies[index], usedPositions[index], difficulty);
			++index;
		}

		// Reinforcements are spawned last, onto bench cells rather than into the opponent's zone.
		InitializeReinforcements();
	}

	#region Initialize Characters

	/// <summary>
	/// Picks a random empty cell in the player's zone, then replaces it with the cell at position
	/// when that point lies inside the board. If the zone has no empty cell, nothing is spawned,
	/// even for a valid position.
	/// </summary>
	void InitializePlayerCharacter(Character character, Point position, Lorrorio.SabersEdge.Player player)
	{
		BoardCell[] playerCells = _stageManager.GameBoard.GetEmptyCellsByPlayerName(player.Id, EBoardCellType.Null).ToArray();
		if (playerCells.Length == 0)
		{
			return;
		}

		BoardCell randomCell = playerCells[(int)(UnityEngine.Random.value * playerCells.Length)];
		if (position.X >= 0 && position.X < _stageManager.GameBoard.cells.GetLength(0) && position.Y >= 0 &&
			position.Y < _stageManager.GameBoard.cells.GetLength(1))
		{
			randomCell = _stageManager.GameBoard.cells[position.X, position.Y];
		}
		InitializeCharacter(player, character, randomCell);
	}

	/// <summary>
	/// Chooses a cell the same way in the opponent's zone, then wraps the spawned component in an
	/// AIAgent carrying the enemy's behavior, action modifiers and difficulty and adds it to the
	/// opponent's squad.
	/// </summary>
	void InitializeAICharacter(
		Character character,
		Enemy enemy,
		Point position,
		AIDifficulty difficulty)
	{
		BoardCell[] aiCells = _stageManager.GameBoard.GetEmptyCellsByPlayerName(_currentOpponent.Id, EBoardCellType.Null).ToArray();
		BoardCell randomCell = aiCells[(int)(UnityEngine.Random.value * aiCells.Length)];
		if (position.X >= 0 && position.X < _stageManager.GameBoard.cells.GetLength(0)
			&& position.Y >= 0 && position.Y < _stageManager.GameBoard.cells.GetLength(1))
		{
			randomCell = _stageManager.GameBoard.cells[position.X, position.Y];
		}
		CharacterComponent characterComponent = InitializeCharacter(_currentOpponent, character, randomCell);
		_currentOpponent.Squad.Add(new AIAgent(characterComponent, enemy.BehaviorType, enemy.ActionModifiers, difficulty));
	}

	/// <summary>
	/// Instanciate a character from the character list
	/// and place it on the passed cell
	/// </summary>
	/// <param name="randomCell"> cell to place character on </param>
	CharacterComponent InitializeCharacter(Lorrorio.SabersEdge.Player player, Character character, BoardCell randomCell)
	{
		// An AIPlayer gets the AI holder; any other player gets the player holder.
		GameObject holderGameObject = RegisterComponent.GetGameObject(player is Lorrorio.SabersEdge.AIPlayer ? "AICharactersHolder" : "PlayerCharactersHolder");
		GameObject characterModelPrefab = character.Skin.LoadCharacterModel();
		GameObject characterGameObject = UnityEngine.Object.Instantiate(characterModelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		characterGameObject.layer = LayerMask.NameToLayer("Stage");
		// Reuses a CharacterComponent already on the model or adds one.
		CharacterComponent characterComponent = characterGameObject.GetComponent<CharacterComponent>() ??
												characterGameObject.AddComponent<CharacterComponent>();

		characterComponent.Initialize(character, player is Lorrorio.SabersEdge.AIPlayer);
		// assign character on cell
		randomCell.Content = characterComponent;

		characterGameObject.transform.parent = holderGameObject.transform;
		characterGameObject.transform.position = randomCell.transform.position;

		// player and AI characters face each other
		if (player == _currentPlayer)
		{
			characterGameObject.transform.localRotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		}
		else
		{
			characterGameObject.transform.localRotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
		}
		
		// Which list the character joins depends on whether player is the local player, not on the
		// player's type.
		characterComponent.CharacterDefeatedEvent += OnCharacterDefeated;
		characterComponent.CharacterDefeatedAnimationCompletedEvent += OnCharacterDefeatedAnimationCompleted;
		if (player == _currentPlayer)
		{
			_playerCharacters.Add(characterComponent);
		}
		else
		{
			_enemyCharacters.Add(characterComponent);
		}
		return characterComponent;
	}

	/// <summary>
	/// Spawns every opponent reinforcement under a new Reinforcements holder beneath the AI holder.
	/// Each one takes an empty bench cell and faces that cell's direction. Once the bench is full,
	/// the rest are stacked, hidden, on the last bench cell without occupying it, so
	/// ShiftReinforcementBench can show them later. All are flagged as reinforcements and queued in
	/// spawn order.
	/// </summary>
	void InitializeReinforcements()
	{
		GameObject holderGameObject = RegisterComponent.GetGameObject("AICharactersHolder");
		GameObject reinforcementsHolder = new GameObject("Reinforcements");
		reinforcementsHolder.transform.parent = holderGameObject.transform;
		foreach (AIReinforcement reinforcement in _currentOpponent.Reinforcements)
		{
			Character character = reinforcement.Character;
			GameObject characterModelPrefab = character.Skin.LoadCharacterModel();
			GameObject characterGameObject = UnityEngine.Object.Instantiate(characterModelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
	
			characterGameObject.layer = LayerMask.NameToLayer("Stage");
			CharacterComponent characterComponent = characterGameObject.GetComponent<CharacterComponent>() ??
													characterGameObject.AddComponent<CharacterComponent>();
	
			characterComponent.Initialize(character, true);
	
			BoardCell randomCell = _stageManager.GameBoard.GetEmptyBenchCell();
			if (randomCell != null)
			{
				randomCell.Content = characterComponent;
				characterGameObject.transform.parent = reinforcementsHolder.transform;
				characterGameObject.transform.position = randomCell.transform.position;
				Vector2 direction = BoardDirection.ToVector(randomCell.Direction);
				characterGameObject.transform.rotation = Quaternion.LookRotation(new Vector3(direction.x, direction.y, 0));
			}
			else
			{
				BoardCell lastCell = _stageManager.GameBoard.benchCells[_stageManager.GameBoard.benchCells.Length - 1];
				characterGameObject.transform.parent = reinforcementsHolder.transform;
				characterGameObject.transform.position = lastCell.transform.position;
				Vector2 direction = BoardDirection.ToVector(lastCell.Direction);
				characterGameObject.transform.rotation = Quaternion.LookRotation(new Vector3(direction.x, direction.y, 0));
				characterComponent.gameObject.SetActive(false);
			}

			characterComponent.IsReinforcement = true;
			_reinforcements.Add(characterComponent);
		}
	}

	/// <summary>
	/// Lays out the first min(bench size, queue length) reinforcements on bench cells and makes
	/// each visible. For each one, an empty cell is looked up before its current cell is freed, so
	/// it is never handed back its own cell in that step. It is then moved there and turned to face
	/// the cell's direction.
	/// </summary>
	void ShiftReinforcementBench()
	{
		int nbPositionsAlongTheEdge = Mathf.Min(_stageManager.GameBoard.benchCells.Length, _reinforcements.Count);
		for (int i = 0; i < nbPositionsAlongTheEdge; ++i)
		{
			_reinforcements[i].gameObject.SetActive(true);
			BoardCell cell = _stageManager.GameBoard.GetEmptyBenchCell();
			BoardCell contentCell = _stageManager.GameBoard.GetBenchCellByContent(_reinforcements[i]);
			if (contentCell != null)
			{
				contentCell.Content = null;
			}
			cell.Content = _reinforcements[i];
			_reinforcements[i].transform.position = cell.transform.position;
			Vector2 direction = BoardDirection.ToVector(cell.Direction);
			_reinforcements[i].transform.rotation = Quaternion.LookRotation(new Vector3(direction.x, direction.y, 0));
		}
	}

	#endregion Initialize Characters

	/// <summary>
	/// When an enemy's defeat animation ends, a task sends the AI TeamUpdated event after one
	/// yield. For either side, the cell holding the character is then emptied.
	/// </summary>
	void OnCharacterDefeatedAnimationCompleted(CharacterComponent character)
	{
		if (_enemyCharacters.Contains(character))
		{
			new Lorrorio.Core.Task(DispatchAITeamUpdated(), true);
		}
		BoardCell currentCell = _stageManager.GameBoard.GetCellByContent(character);
		if (currentCell != null)
		{
			currentCell.Content = null;
		}
	}

	/// <summary>
	/// Runs only when the stage turns idle and the game is not already over. A side's standing
	/// count is its list size minus members at zero or less health. The player side is checked
	/// first; if it is wiped, the game ends and the opponent check is skipped, so both sides wiped
	/// counts as a defeat. An opponent wipe wins only when no reinforcements are queued. A failed
	/// advanced victory rule also ends the game as a defeat.
	/// </summary>
	public void OnStageStateChanged(StageState state)
	{
		if (state != StageState.Idle || _stageManager.IsGameOver)
		{
			return;
		}
		bool victory = false;
		List<Lorrorio.SabersEdge.Player> players = new List<Lorrorio.SabersEdge.Player>{ _currentPlayer, _currentOpponent };
		foreach (Lorrorio.SabersEdge.Player player in players)
		{
			List<CharacterComponent> characters = (player == _currentPlayer) ? _playerCharacters : _enemyCharacters;
			int nbOfCharactersStandingAfterThisTurn = characters.Count;
			foreach (CharacterComponent character in characters)
			{
				if (character.Character.Health <= 0)
				{
					--nbOfCharactersStandingAfterThisTurn;
				}
				// is game over?
				// if the current AI is dead and has reinforcement, it's not fully defeated
			}
			if (nbOfCharactersStandingAfterThisTurn <= 0 && !(_stageManager.IsGameOver))
			{
				if (player == _currentOpponent)
				{
					if (_reinforcements.Count <= 0)
					{
						victory = true;
						_stageManager.SetGameOver();
					}
				}
				else
				{
					_stageManager.SetGameOver();
				}
			}
		}
		if (!_stageManager.IsGameOver && _stageManager.AdvancedFightRulesManager.HasVictoryRuleFailed())
		{
			_stageManager.SetGameOver();
		}
		if (_stageManager.IsGameOver)
		{
			SendGameOverEvent(victory);
		}
	}

	public void SendGameOverEvent(bool victory)
	{
		// Rating is 0 on defeat. On victory it is 3 minus the dead player characters, floored at
		// 1: one dead gives 2, four dead give 1.
		int rating = 0;
		if (victory)
		{
			int nbDeadCharacters = _playerCharacters.Count(c => c.Character.Health <= 0);
			rating = 3 - nbDeadCharacters;
			if (rating < 1)
			{
				rating = 1;
			}
		}

		// WasReplay is true when the encounter was already in the completed-replayable state.
		EncounterCompletedResult result = new EncounterCompletedResult
		{
			BonusGoldAmount = _gridManager.BonusCounter.BonusGoldAmount,
			BonusStoneAmount = _gridManager.BonusCounter.BonusStoneAmount,
			Duration = TimeTracker.Instance.ServerTime - StartTime,
			Encounter = _encounter,
			NbGoldTiles = _gridManager.BonusCounter.BonusGoldTiles,
			NbStoneTiles = _gridManager.BonusCounter.BonusStoneTiles,
			NbActionTiles = _gridManager.BonusCounter.BonusActionTiles,
			NbHealingTiles = _gridManager.BonusCounter.BonusHealingTiles,
			Team = _playerCharacters.Select(c => c.Character).ToList(),
			Victory = victory ? GameResult.Victory : GameResult.Defeat,
			Rating = rating,
			WasReplay = _encounter.State == EncounterState.CompletedReplayable
		};
		EStageEvents.GameOver(result);
	}

	/// <summary>
	/// True when no enemy on the board has positive health, including when the list is empty;
	/// reinforcements still on the bench are not counted.
	/// </summary>
	public bool AllEnemiesDefeated()
	{
		return !_enemyCharacters.Any(character => character.Character.Health > 0);
	}

	public bool AllPlayerCharactersDefeated()
	{
		return !_playerCharacters.Any(character => character.Character.Health > 0);
	}

	#region Events
	/// <summary>
	/// Only enemy defeats are forwarded to the stage manager; freeing the cell waits for the
	/// animation-completed handler.
	/// </summary>
	void OnCharacterDefeated(CharacterComponent character)
	{
		if (_enemyCharacters.Contains(character))
		{
			_stageManager.OnAICharacterDefeated();
		}
	}

	/// <summary>
	/// Yields once before sending, so the team update goes out on a later step than the handler
	/// that started it.
	/// </summary>
	IEnumerator DispatchAITeamUpdated()
	{
		yield return null;
		Messenger.Default.Send<AIEvent>(new AIEvent(AIEventType.TeamUpdated));
	}

	#endregion

	/// <summary>
	/// The configured per-fight maximum, capped by the in-crew count: with a maximum of 4 and six
	/// characters in crew, the result is 4.
	/// </summary>
	public int GetFullPlayerPartyCountForEncounter()
	{
		return Math.Min(DataManager.Instance.GameConfiguration.EncounterConfiguration.MaxCharactersInFight,
			_currentPlayer.Crew.InCrewCharacters.Count());
	}

	#region Current Character Accessors

	public CharacterComponent CurrentCharacter
	{
		get { return _currentCharacter; }
		set
		{
			_currentCharacter = value;
		}
	}

	#endregion
}
