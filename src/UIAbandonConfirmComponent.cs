/*
 * Confirmation popup for leaving a fight. Open and Hide show or hide the root and add or remove
 * the popup as a back-button listener, so the back button simply hides it. Confirming records the
 * fight as a retreat, raises game over and loads the world scene through a coroutine.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
using System.Collections;

public class UIAbandonConfirmComponent : MonoBehaviour, IBackButtonListener
{
    public GameObject root;

    private void Start()
    {
        Hide();
    }

	public void Open()
    {
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
        root.SetActive(true);
    }

    public void Hide()
    {
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
        root.SetActive(false);
    }

	public void OnAbandonCancel()
    {
        Hide();
    }

	public void OnAbandonConfirm()
    {
        DataManager.Instance.CurrentPlayer.Crew.ForcedCharacter = null;
        GameplayManager gm = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        // Duration runs from the player manager's start time to the current server time, and the
        // tile counts come from the grid's bonus counter.
        EncounterCompletedResult result = new EncounterCompletedResult {
            Encounter = TransitionManager.Instance.Encounter,
            Victory = GameResult.Retreat,
            Duration = (TimeTracker.Instance.ServerTime - gm.StageManager.PlayerManager.StartTime),
            NbGoldTiles = gm.GridManager.BonusCounter.BonusGoldTiles,
            NbStoneTiles = gm.GridManager.BonusCounter.BonusStoneTiles,
            NbActionTiles = gm.GridManager.BonusCounter.BonusActionTiles,
            NbHealingTiles = gm.GridManager.BonusCounter.BonusHealingTiles
        };
        
        Hide();
        EStageEvents.GameOver(result);
        new Task(LoadNextScene());
    }

    IEnumerator LoadNextScene()
    {
        LoadingScreenManager.Instance.ShowLoadingScreen();
        // The two empty yields give the loading screen two frames before the scene load begins.
        yield return null;
        yield return null;
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
        TransitionManager.Instance.Encounter.CurrentEnemyPositions.Clear();
        TransitionManager.Instance.LoadScene(Scene.WorldGameScene);
    }

    public void OnBackButton()
    {
        Hide();
    }
}
