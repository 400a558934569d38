/*
 * Runs the end of an encounter. On the stage's game over event it saves the team, reputation and
 * multiplayer score from before the result, waits, and then disables the grid faces and the
 * player, enemy and reinforcement characters. For a victory, and for a multiplayer defeat,
 * EncounterManager ends the encounter first and the end screen is built only in its success
 * callback. A single-player defeat shows at once. The end-game and rematch HUD events lead to
 * LoadNextScene, which records analytics and loads the world scene. _result is set by GameOver and
 * read by the later callbacks and by the scene load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Analytics;

public class GameOverComponent : MonoBehaviour 
{
    #region members

    public GameObject   VictoryPanelPrefab;

    /// <summary>
    /// Seconds between the game over event and hiding the board.
    /// </summary>
    float				kDelayBeforeScreen = 0.6f;
    bool                _goBackToWorldOnEndGame = true;
	GameObject			_endGamePanelGO;
	Camera				_uiCamera;

	bool				_isMultiplayer;
	EncounterCompletedResult			_result;

	List<UIEndGameVictoryComponent.VictoryCharacterInfos>	_victoryCharacterInfos;
	PlayerEncounterRewardsInfo.ReputationRewards			_reputationReward;

	UIEndCombatComponent _endCombatComponent;

	Currency			_bonusLootedCurrency;

    #endregion members
	
	#region mono

	void Awake()
	{
		// The end panel is created once here and kept inactive until a result shows. The game over
		// handlers rely on _endGamePanelGO and _endCombatComponent being set by this point.
		_endGamePanelGO = Instantiate(VictoryPanelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		_endGamePanelGO.ReParent(transform);
		_endGamePanelGO.SetActive(false);
		_endCombatComponent = _endGamePanelGO.GetComponent<UIEndCombatComponent>();

        // Each handler is removed again in OnDestroy, so a destroyed component no longer receives
        // these static events.
        EStageEvents.GameOverEvent += OnGameOver;
		EHUDEvents.EndGameClickedEvent += OnBackToWorld;
		EHUDEvents.RematchClickedEvent += OnRematch;
	}

	void OnDestroy()
	{
        EStageEvents.GameOverEvent -= OnGameOver;
		EHUDEvents.EndGameClickedEvent -= OnBackToWorld;
		EHUDEvents.RematchClickedEvent -= OnRematch;
	}

	#endregion mono

	#region public methods

	public void SetBackToWorldOnEndGame(bool backToWorldOnEndGame)
	{
		_goBackToWorldOnEndGame = backToWorldOnEndGame;
	}

	public void OnBackToWorld()
	{
		// The world map event is sent even when _goBackToWorldOnEndGame is false; only the scene
		// load depends on the flag.
		Messenger.Default.Send(new OnGoingBackToWorldMapEvent());
		if (_goBackToWorldOnEndGame)
		{
			new Task(LoadNextScene());
		}
	}

	public void OnRematch()
	{		
		new Task(LoadNextScene());
	}
	
	#endregion public methods

	#region private methods

	private IEnumerator LoadNextScene()
	{
		SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
		LoadingScreenManager.Instance.ShowLoadingScreen();

		// The status starts as Lost, so a GameResult outside the three checked values keeps Lost.
		// Retreat maps to Abandoned.
		EncounterStatus encounterStatus = EncounterStatus.Lost;
		if (_result.Victory == GameResult.Victory)
		{
			encounterStatus = EncounterStatus.Won;
		}
		else if (_result.Victory == GameResult.Defeat)
		{
			encounterStatus = EncounterStatus.Lost;
		}
		else if (_result.Victory == GameResult.Retreat)
		{
			encounterStatus = EncounterStatus.Abandoned;
		}
		
		DataTracker.Instance.OnEncounterCompleted(_result, encounterStatus);

		// Two frames pass after the loading screen is requested and before the enemy positions are
		// cleared and the world scene loads.
		yield return null;
		yield return null;

		TransitionManager.Instance.Encounter.CurrentEnemyPositions.Clear();
		
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(true);

		TransitionManager.Instance.LoadScene(Scene.WorldGameScene);
	}

	private void OnGameOver(EncounterCompletedResult result)
	{
		new Task(GameOver(result));
	}

	IEnumerator GameOver(EncounterCompletedResult result)
	{
		_result = result;
		// What the end screens compare the server's answer with: the crew, the reputation and the
		// multiplayer score from before it ends the encounter, and the currency the exotic tiles gave.
		_victoryCharacterInfos = result.Team.Select(c => new UIEndGameVictoryComponent.VictoryCharacterInfos { Character = c, PreviousLevel = c.Level, PreviousXpForNextLevel = c.XpForNextLevel, IsCrewMember = c.InCrew }).ToList();
		_reputationReward = new PlayerEncounterRewardsInfo.ReputationRewards { PreviousRank = DataManager.Instance.CurrentPlayer.Progression.Rank, PreviousReputation = DataManager.Instance.CurrentPlayer.Progression.Reputation };
		_bonusLootedCurrency = new Currency(result.BonusGoldAmount, result.BonusStoneAmount, 0);
		InitMultiplayerRewardsInfos();
		// This must come after InitMultiplayerRewardsInfos, because that call is what fills
		// MultiplayerRewards for a multiplayer event.
		_isMultiplayer = _result.MultiplayerRewards != null;

		yield return new WaitForSeconds(kDelayBeforeScreen);

		GridFaceComponent[] faces = RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager.GridManager.GridComponent.Faces;
		
		foreach (GridFaceComponent face in faces)
		{
			face.Enable(false);
		}
		
		foreach (CharacterComponent characterComp in RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager.PlayerManager.PlayerCharacters)
		{
			characterComp.SetActive(false);
		}
		
		foreach (CharacterComponent characterComp in RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager.PlayerManager.EnemyCharacters)
		{
			characterComp.SetActive(false);
		}
		
		// Reinforcement entries can be null, and null entries are skipped.
		foreach (CharacterComponent spawner in RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager.PlayerManager.ReinforcementCharacters)
		{
			if (spawner != null)
			{
				spawner.SetActive(false);
			}
		}

		// A Retreat result matches neither branch, so GameOver shows no panel and does not end the
		// encounter.
		if (_result.Victory == GameResult.Defeat)
		{
			if (_isMultiplayer)
			{
				// In a multiplayer battle, the defeat screen shows only after the server ends the
				// encounter successfully, so the new scores can be shown.
				EncounterManager.Instance.EndEncounter((serviceResult, encounterResult) => 
				    {
					    // If the call fails, no defeat screen appears.
					    if (serviceResult == EncounterServiceResult.Success)
					    {
						    SetEndEncounterMultiplayerRewardsInfos(encounterResult);
						    ShowVisualEncounterLost(_result.MultiplayerRewards);
					    }
				    });
			}
			else
			{
				ShowVisualEncounterLost();
			}
		}
		else if (_result.Victory == GameResult.Victory)
		{
			// The victory screen is built in OnEncounterWon, and only when the call succeeds.
			EncounterManager.Instance.EndEncounter(OnEncounterWon);
		}
	}

	void ShowVisualEncounterLost(MultiplayerRewardsInfo multiplayerRewardsInfo = null)
	{
		_endGamePanelGO.SetActive(true);
		_endCombatComponent.ShowDefeat();
		
		UIEndGameDefeatComponent defeatUI = _endCombatComponent.GetComponentInChildren<UIEndGameDefeatComponent>();
		// The defeat screen lists the player's active crew, not result.Team.
		defeatUI.SetDefeatInfos(DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.ToList<Character>() , multiplayerRewardsInfo);
		defeatUI.StartSequence();
		
		Messenger.Default.Send<EncounterEndedEvent>(new EncounterEndedEvent(false));
		ServiceLocator.Get<ISaveGameService>().SavePlayerTracking();
	}

	private void OnEncounterWon(EncounterServiceResult callResult, EncounterEndResult encounterResult)
	{
		if (callResult == EncounterServiceResult.Success)
		{
			// Analytics //
			foreach(UIEndGameVictoryComponent.VictoryCharacterInfos victoryInfos in _victoryCharacterInfos.Where(charInfo => charInfo.PreviousLevel < charInfo.Character.Level))
			{
				DataTracker.Instance.OnCharacterLevelUp(victoryInfos.Character);
			}

			_reputationReward.NewRankRewardItem = encounterResult.NewRankReward;
			_reputationReward.Reputation = encounterResult.ReputationEarned;
			
			PlayerEncounterRewardsInfo encounterRewards = new PlayerEncounterRewardsInfo()
			{
				ReputationReward = _reputationReward,
				TotalXpEarned = encounterResult.TotalXpEarned,
				FightRewardItem = encounterResult.RewardItem,
				BonusCurrency = _bonusLootedCurrency
			};

			_result.Rewards = encounterRewards;
			// A rank-up is found by comparing the rank saved before EndEncounter with the player's
			// rank at this point.
			_result.PlayerReputationRankUp = !(_reputationReward.PreviousRank == DataManager.Instance.CurrentPlayer.Progression.Rank);
			
			// Fills in the new multiplayer score only when both the saved multiplayer info and the
			// server's MultiplayerInfos exist.
			SetEndEncounterMultiplayerRewardsInfos(encounterResult);

			_endGamePanelGO.SetActive(true);
			_endCombatComponent.ShowVictory();
			UIEndGameVictoryComponent victoryUI = _endCombatComponent.GetComponentInChildren<UIEndGameVictoryComponent>();
			victoryUI.SetVictoryInfos(DataManager.Instance.CurrentPlayer, _victoryCharacterInfos, encounterRewards , _result.Rating, _result.MultiplayerRewards);
			victoryUI.StartSequence();
			Messenger.Default.Send<QuestWonEvent>(new QuestWonEvent(_result.Encounter.Type));
			Messenger.Default.Send<EncounterEndedEvent>(new EncounterEndedEvent(true));
			
			// Only single-player encounters that are not replays and whose type is not Random are
			// recorded as the last completed one.
			if (!_isMultiplayer && !_result.WasReplay && _result.Encounter.Type != QuestType.Random)
			{
				DataManager.Instance.CurrentPlayer.Tracking.SetLastEncounterCompleted(_result.Encounter);
			}
			
			ServiceLocator.Get<ISaveGameService>().SavePlayerTracking();
		}
	}
	
	private void InitMultiplayerRewardsInfos()
	{
		// Only an encounter whose EventInfo is a MultiplayerEvent gets new MultiplayerRewards.
		// Otherwise the field keeps whatever the result carried.
		MultiplayerEvent multiplayerEvent = _result.Encounter.EventInfo as MultiplayerEvent;
		if (multiplayerEvent != null)
		{
			// The stored rank is shown one higher, so a stored rank of 0 becomes 1.
			_result.MultiplayerRewards = new MultiplayerRewardsInfo()
				{
					MultiplayerEvent = multiplayerEvent,
					OpponentName = _result.Encounter.MultiplayerOpponent.Name,
					OldScore = multiplayerEvent.Score,
					OldRank = multiplayerEvent.Rank + 1,
					OldRankPercentile = multiplayerEvent.PercentileRank
				};
		}
	}

	private void SetEndEncounterMultiplayerRewardsInfos(EncounterEndResult encounterResult)
	{
		if (_result.MultiplayerRewards != null && encounterResult.MultiplayerInfos != null)
		{
			_result.MultiplayerRewards.NewScore = encounterResult.MultiplayerInfos.Score;
			// Adds the same +1 as OldRank, so the old and new ranks use one scale.
			_result.MultiplayerRewards.NewRank = encounterResult.MultiplayerInfos.Rank + 1;
			_result.MultiplayerRewards.NewRankPercentile = encounterResult.MultiplayerInfos.PercentileRank;
		}
	}
	#endregion private methods
}
