/*
 * Shows a toggleable panel comparing the summed combat stats and average levels of two crews.
 * UpdateCharacters stores both lists and must run before Open, because the stats coroutine reads
 * the stored lists. Open starts that coroutine, sends an open message and registers for the back
 * button; Close hides the panel, sends a close message and unregisters. The back button and
 * ToggleEncounterDetails both lead to Close, and _isActive records which of the two was last
 * called.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using System.Collections;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class UIPrefightCrewDetailsComponent : MonoBehaviour, IBackButtonListener
{
	[SerializeField]
	private UIPanel _allyStats;
	[SerializeField]
	private UIPanel _enemyStats;

	[SerializeField]
	private UIStatBarComponent _meleeProgressAlly;
	[SerializeField]
	private UIStatBarComponent _rangeProgressAlly;
	[SerializeField]
    private UIStatBarComponent _specialProgressAlly;
	[SerializeField]
	private UIStatBarComponent _defenseProgressAlly;
	[SerializeField]
	private UIStatBarComponent _healthProgressAlly;	
	[SerializeField]
	private UIStatBarComponent _meleeProgressEnemy;
	[SerializeField]
	private UIStatBarComponent _rangeProgressEnemy;	
    [SerializeField]
    private UIStatBarComponent _specialProgressEnemy;
	[SerializeField]
	private UIStatBarComponent _defenseProgressEnemy;
	[SerializeField]
	private UIStatBarComponent _healthProgressEnemy;
	
	[SerializeField]
	private UILabel _playerAverageLevel;
	[SerializeField]
	private UILabel _enemyAverageLevel;

	/// <summary>
	/// Drives ToggleEncounterDetails; set by Open and cleared by Close.
	/// </summary>
	private bool _isActive;

	private List<Character> _allyCharacters;
	private List<Character> _enemyCharacters;

	void Awake()
	{
        // Every bar uses a 0 to 100 scale to match the percentages computed in UpdateStats.
        _meleeProgressAlly.MaxValue = 100;
        _rangeProgressAlly.MaxValue = 100;
        _specialProgressAlly.MaxValue = 100;
        _defenseProgressAlly.MaxValue = 100;
        _healthProgressAlly.MaxValue = 100;
        _meleeProgressEnemy.MaxValue = 100;
        _rangeProgressEnemy.MaxValue = 100;
        _specialProgressEnemy.MaxValue = 100;
        _defenseProgressEnemy.MaxValue = 100;
        _healthProgressEnemy.MaxValue = 100;
	}

    public void Close()
    {
        _isActive = false;
        gameObject.SetActive(false);
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new OnPrefightDetailsCloseEvent());
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);

	}
	
	/// <summary>
	/// Flips between Open and Close based on _isActive.
	/// </summary>
	public void ToggleEncounterDetails()
	{
		if(_isActive)
		{
			Close();
		}
		else
		{
			Open();
		}
	}

    public void UpdateCharacters(List<Character> allyCharacters, List<Character> enemyCharacters)
    {
        _allyCharacters = allyCharacters;
        _enemyCharacters = enemyCharacters;
    }

	private void Open()
	{
        _isActive = true;

        // Stats are recomputed from the lists given to UpdateCharacters on every opening.
        new Task(UpdateStats(_allyCharacters, _enemyCharacters), true);
        Messenger.Default.Send(new OnPrefightDetailsOpenEvent());
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);

	}
	
	private IEnumerator UpdateStats(List<Character> allyCharacters, List<Character> enemyCharacters)
	{
		// Activates the panel, zeroes every bar, then yields one frame before filling the bars
		// with the computed totals.
		gameObject.SetActive(true);
		//Reset Stats
		_meleeProgressAlly.SetStat(0, true);
		_rangeProgressAlly.SetStat(0, true);
        _specialProgressAlly.SetStat(0, true);
		_defenseProgressAlly.SetStat(0, true);
		_healthProgressAlly.SetStat(0, true);		
		_meleeProgressEnemy.SetStat(0, true);
		_rangeProgressEnemy.SetStat(0, true);
        _specialProgressEnemy.SetStat(0, true);
		_defenseProgressEnemy.SetStat(0, true);
		_healthProgressEnemy.SetStat(0, true);

		yield return null;
		
		int meleeAlly = 0;
		int meleeEnemy = 0;
		int rangeAlly = 0;
		int rangeEnemy = 0;
        int specialAlly = 0;
        int specialEnemy = 0;
		int factionAlly = 0;
		int factionEnemy = 0;
		int healthAlly = 0;
		int healthEnemy = 0;
        int totalPlayerLevel = 0;
		//Add up the stats of both crews
		foreach(Character character in allyCharacters)
		{
            meleeAlly += character.GetCombatStats().Melee;
            rangeAlly += character.GetCombatStats().Ranged;
		    specialAlly += character.GetCombatStats().Special;
			// Faction totals are the values shown on the defense bars.
			factionAlly += character.GetCombatStats().Faction;
			healthAlly += character.GetCombatStats().Health;
            totalPlayerLevel += character.Level;
        }

		int totalEnemyLevel = 0;
		foreach(Character character in enemyCharacters)
		{
            meleeEnemy += character.GetCombatStats().Melee;
            rangeEnemy += character.GetCombatStats().Ranged;
            specialEnemy += character.GetCombatStats().Special;
            factionEnemy += character.GetCombatStats().Faction;
			healthEnemy += character.GetCombatStats().Health;
            totalEnemyLevel += character.Level;
        }

        // Mathf.RoundToInt rounds halves to the nearest even number, so levels 10 and 11 average
        // 10.5 and display as 10.
        _playerAverageLevel.text = Mathf.RoundToInt((float)totalPlayerLevel / (float)allyCharacters.Count).ToString();
        _enemyAverageLevel.text = Mathf.RoundToInt((float)totalEnemyLevel / (float)enemyCharacters.Count).ToString();

        // Every bar is scaled against the single largest of all ten totals, so ally and enemy bars
        // share one scale and the largest total fills its bar completely.
        int max = (new int[]{meleeAlly,rangeAlly, specialAlly, factionAlly,healthAlly,meleeEnemy,rangeEnemy, specialEnemy,factionEnemy,healthEnemy}).Max();

		// The ratio is truncated by the int cast: a total of 299 against a max of 400 gives 74.75,
		// set as 74, while the raw total is passed alongside.
		_meleeProgressAlly.SetStat((int)(((float)meleeAlly/(float)max)*100),false,true,meleeAlly);
		_meleeProgressEnemy.SetStat((int)(((float)meleeEnemy/(float)max)*100),false,true,meleeEnemy);
		_rangeProgressAlly.SetStat((int)(((float)rangeAlly/(float)max)*100),false,true,rangeAlly);
		_rangeProgressEnemy.SetStat((int)(((float)rangeEnemy/(float)max)*100),false,true,rangeEnemy);
        _specialProgressAlly.SetStat((int)(((float)specialAlly/(float)max)*100),false,true,specialAlly);
        _specialProgressEnemy.SetStat((int)(((float)specialEnemy/(float)max)*100),false,true,specialEnemy);
		_defenseProgressAlly.SetStat((int)(((float)factionAlly/(float)max)*100),false,true,factionAlly);
		_defenseProgressEnemy.SetStat((int)(((float)factionEnemy/(float)max)*100),false,true,factionEnemy);
		_healthProgressAlly.SetStat((int)(((float)healthAlly/(float)max)*100),false,true,healthAlly);
		_healthProgressEnemy.SetStat((int)(((float)healthEnemy/(float)max)*100),false,true,healthEnemy);
	}
	
	/// <summary>
	/// Back button presses close the panel, which also unregisters this listener.
	/// </summary>
	public void OnBackButton()
	{
        Close();	
	}
}
