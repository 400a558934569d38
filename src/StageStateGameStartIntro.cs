/*
 * Hides every character's health display while the opening camera plays. On exit it restores the
 * HUDs, sets up slot positions and tooltips on each grid face, and picks the first player target.
 * It then starts the game and moves to BattleDialogue.
 */
using Lorrorio.SabersEdge;
using System.Linq;
using UnityEngine;

public class StageStateGameStartIntro : StageStateBase 
{
	public StageStateGameStartIntro(StageStateMachine stateMachine) : base(stateMachine )
	{
	}
	
	public override void OnEnter()
	{
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		gameplayManager.CameraManager.PlayGameStartIntro();
		
		foreach(CharacterComponent player in _stateMachine.StageManager.PlayerManager.PlayerCharacters)
		{
			player.HealthComponent.gameObject.SetActive(false);
		}
		
		foreach(CharacterComponent player in _stateMachine.StageManager.PlayerManager.EnemyCharacters)
		{
			player.HealthComponent.gameObject.SetActive(false);
		}
	}
	
	public override void OnExit()
	{
		foreach(CharacterComponent player in _stateMachine.StageManager.PlayerManager.PlayerCharacters)
		{
			player.HealthComponent.gameObject.SetActive(true);
			player.HealthComponent.CharacterHUD.Show();
		}
		
		foreach(CharacterComponent player in _stateMachine.StageManager.PlayerManager.EnemyCharacters)
		{
			player.HealthComponent.gameObject.SetActive(true);
			player.HealthComponent.CharacterHUD.Show();
		}

		foreach(GridFaceComponent f in _stateMachine.StageManager.GridManager.GridComponent.Faces)
		{
			_stateMachine.StageManager.GridManager.GridComponent.ConnectivityController.InitSlotPositions(f.SlotComponents);
			f.EnableTileTooltips(true);
		}
		
		// The first target is whatever character sits in board cell (2, 0); otherwise it is the
		// first enemy, which is null if there are no enemies.
		IBoardCellContent c = _stateMachine.StageManager.GameBoard.GetCellByPosition(2, 0).Content;
		
		if(c != null && (c  is CharacterComponent))
		{
			_stateMachine.StageManager.OnCharacterClicked((c as CharacterComponent));
		}
		else
		{
			_stateMachine.StageManager.OnCharacterClicked(_stateMachine.StageManager.PlayerManager.EnemyCharacters.ToList().FirstOrDefault());
		}
		
		// OnGameStart runs before the dialogue, so GameStartTrigger effects and the delayed combat
		// setup happen first.
		_stateMachine.StageManager.OnGameStart();
		_stateMachine.ChangeState(StageState.BattleDialogue);
		
	}
}
