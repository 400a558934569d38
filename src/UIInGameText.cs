/*
 * Plays in-battle overlay texts through one animator: death notices, a no-moves message and combo
 * banners. Deaths are queued and played one at a time, and a running combo is stopped first. Each
 * OnAnimComplete call starts the next queued death; once a death sequence has emptied the queue,
 * it raises DeadAnimsCompletedEvent instead. Combo banners show a single ability icon and end when
 * a Stopped combo FX event arrives.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;

using Lorrorio.Localization;

public class UIInGameText : MonoBehaviour {
	UIInGameTextDeadAnimsCompleted _deadAnimsCompletedEvent = new UIInGameTextDeadAnimsCompleted();

	[SerializeField] private UILabel _deadCharLabel;
	[SerializeField] private UILabel _deadCharNameLabel;
	[SerializeField] private UILabel _noMovesLabel;
	[SerializeField] private Animator _animator;

	[SerializeField] private GameObject _comboMeleeGO;
	[SerializeField] private GameObject _comboRangeGO;
	[SerializeField] private GameObject _comboSpecialGO;
	[SerializeField] private GameObject _comboDefenseGO;
	[SerializeField] private UILabel _comboLabel;
	[SerializeField] private UILabel _comboValueLabel;
	[SerializeField] private UILabel _comboFullTeamLabel;
	[SerializeField] private UILabel _comboNotFullTeamLabel;
	private bool _inCombo; 

	private Queue<Character> _deadCharactersQueue = new Queue<Character>();
	/// <summary>
	/// Stays true from the first dequeued death until OnAnimComplete finds the queue empty, so
	/// ShowDeadAnim does not restart the animation in the middle of a sequence.
	/// </summary>
	bool _inDeadAnim = false;

	public UIInGameTextDeadAnimsCompleted DeadAnimsCompletedEvent
	{
		get
		{
			return _deadAnimsCompletedEvent;
		}
	}

	void Awake()
	{
		GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<ComboFXEvent>(this, OnComboFXEvent);
		DisableAll();
	}

	void OnDestroy()
	{
		GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<ComboFXEvent>(this, OnComboFXEvent);
	}

	/// <summary>
	/// Only a Stopped event ends the combo, and only while one is marked as running, so repeated
	/// stop events fire stopCombo just once.
	/// </summary>
	void OnComboFXEvent(ComboFXEvent comboEvent)
	{
		if (comboEvent.EventType == FXEventType.Stopped && _inCombo)
		{
			_animator.SetTrigger("stopCombo");

			_inCombo = false;
		}
	}

	public void ShowDeadAnim(Character deadCharacter)
	{
		_deadCharactersQueue.Enqueue(deadCharacter);

		if (_inCombo)
		{
			_animator.SetTrigger("stopCombo");

			_inCombo = false;
		}

		if (!_inDeadAnim)
		{
			StartDeadAnim();
		}
	}


	void StartDeadAnim()
	{
		Character deadCharacter = _deadCharactersQueue.Dequeue();

		_inDeadAnim = true;
		_deadCharNameLabel.text = Localization.GetString(deadCharacter.Localization.Name);
		_deadCharLabel.text = Localization.GetString("death_msg_loc_id");
	

		_animator.enabled = true;
		_animator.SetTrigger("playDead");
	}

	public void ShowNoMoves()
	{
		_noMovesLabel.text = Localization.GetString("UI_NoMoves");
		
		_animator.enabled = true;
		_animator.SetTrigger("playNoMoves");
	}

    public void ShowComboAnim(string locKey, AbilityType abilityType, bool fullTeam, float comboModifier)
    {
		_inCombo = true;
		_comboMeleeGO.SetActive(false);
		_comboRangeGO.SetActive(false);
		_comboSpecialGO.SetActive(false);
		_comboDefenseGO.SetActive(false);

        string locValueText = Localization.GetString(locKey);
        // The shown percent is the modifier times 100, rounded half away from zero: 0.125 gives
        // 12.5 and then 13.
        string multiplierTextLabel = string.Format(Localization.GetString("combo_loc_id_value"), Math.Round(comboModifier * 100f, MidpointRounding.AwayFromZero));

		_comboLabel.text = locValueText;
		_comboValueLabel.text = multiplierTextLabel;

		_comboFullTeamLabel.gameObject.SetActive(fullTeam);
		_comboNotFullTeamLabel.gameObject.SetActive(!fullTeam);

		switch (abilityType)
		{
			case AbilityType.AttackMelee:
				_comboMeleeGO.SetActive(true);
				break;
			case AbilityType.AttackRanged:
				_comboRangeGO.SetActive(true);
				break;
			case AbilityType.Special:
				_comboSpecialGO.SetActive(true);
				break;
			// Faction abilities use the defense icon. Any other ability type leaves all four icons
			// hidden.
			case AbilityType.Faction:
				_comboDefenseGO.SetActive(true);
				break;
		}

        _animator.enabled = true;
		_animator.SetTrigger("playCombo");



		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Combo_Fx");
		sfxEvent.SendSFXEvent();
    }

	/// <summary>
	/// When no death is queued or running, this only hides the combo icons.
	/// </summary>
	public void OnAnimComplete()
	{
		if (_deadCharactersQueue.Count > 0)
		{
			StartDeadAnim();
		}
		else if(_inDeadAnim)
		{
			_inDeadAnim = false;
			DeadAnimsCompletedEvent.Invoke();
		}
		
		DisableAll();
	}

	private void DisableAll()
	{
		_comboMeleeGO.SetActive(false);
		_comboRangeGO.SetActive(false);
		_comboSpecialGO.SetActive(false);
		_comboDefenseGO.SetActive(false);
	}
}
