/*
 * Hosts the victory and defeat end panels. Awake turns both panels on for one second and then
 * turns them and this whole object off. ShowVictory or ShowDefeat then turns one panel on,
 * disables grid input and records which outcome is showing. OnMapClick sends each click to that
 * panel until the panel reports it is finished, then raises the end-game event and hides the
 * panel.
 */
using System.Collections;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Store;
using UnityEngine;

public class UIEndCombatComponent : MonoBehaviour
{
    public GameObject DefeatAnimPanel;
    public GameObject VictoryAnimPanel;

    private UIEndGameVictoryComponent _victoryComponent;
    private UIEndGameDefeatComponent _defeatComponent;

    private bool _victory;

    private IStoreEventDispatcher _storeEventDispatcher;

    private void Awake()
    {
        _victoryComponent = VictoryAnimPanel.GetComponent<UIEndGameVictoryComponent>();
        _defeatComponent = DefeatAnimPanel.GetComponent<UIEndGameDefeatComponent>();

        var task = new Task(ToggleAnimatedPanels(), autoStart: true);  
    }

    private IEnumerator ToggleAnimatedPanels()
    {
        VictoryAnimPanel.SetActive(true);
        DefeatAnimPanel.SetActive(true);

        yield return new WaitForSeconds(1.0f);

        VictoryAnimPanel.SetActive(false);
        DefeatAnimPanel.SetActive(false);
        // The host itself is deactivated here and stays inactive until other code turns it back
        // on.
        gameObject.SetActive(false);

    }

    public void ShowVictory()
    {
        VictoryAnimPanel.SetActive(true);

        // Grid input is switched off here and is not switched back on by this class.
        RegisterComponent.GetComponent<InGameInputs>("Grid").enabled = false;
        _victory = true;
    }

    public void ShowDefeat()
    {
        DefeatAnimPanel.SetActive(true);

        RegisterComponent.GetComponent<InGameInputs>("Grid").enabled = false;
        _victory = false;
    }

    public void OnMapClick()
    {
        // _victory starts out false, so clicks that come before either Show call go to the defeat
        // panel.
        if (_victory)
        {
            _victoryComponent.OnClicked();

            // Each click moves the panel on by one stage. The end-game event is raised only on the
            // click that leaves it finished.
            if (_victoryComponent.IsFinished())
            {
                EHUDEvents.EndGameClicked(); 
                _victoryComponent.gameObject.SetActive(false);
            }
        }
        else
        {
            _defeatComponent.OnClicked();

            if (_defeatComponent.IsFinished())
            {
                EHUDEvents.EndGameClicked();
                _defeatComponent.gameObject.SetActive(false);
            }
        }
    }
}
