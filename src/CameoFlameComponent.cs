/*
 * Shows a flame glow and animation on a cameo when a combo effect starts for its own character,
 * and hides them when any combo effect stops. It listens for ComboFXEvent messages from Awake
 * until OnDestroy. A start runs PlayFX as a Task, which turns the glow on, plays an animation,
 * then sends a sound. A stop fires the animator's "Stop" trigger and turns the glow off one second
 * later.
 */
using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
using Color = UnityEngine.Color;

public class CameoFlameComponent : MonoBehaviour
{
	#region Private Fields

	/// <summary>
	/// Starts true so the SetActive(false) in Start passes the change check and runs the hiding
	/// path.
	/// </summary>
	bool _active = true;
	Task _disableParticlesTask;
	[SerializeField] GameObject _ActiveGlow;

	[SerializeField] Animator _frontAnimator = null;

	[SerializeField] CameoComponent _cameoComponent = null;
	[SerializeField] string _sfxName;

	#endregion

	#region Private Methods

	void Awake()
	{
		Messenger.Default.Register<ComboFXEvent>(this, OnComboFXEvent);
	}

	void Start()
	{
		SetActive(false);
	}

	void OnDestroy()
	{
		Messenger.Default.Unregister<ComboFXEvent>(this, OnComboFXEvent);
	}

	void OnComboFXEvent(ComboFXEvent comboEvent)
	{
		switch (comboEvent.EventType)
		{
			case FXEventType.Started:
				// Compares by reference, so only the very same character instance matches.
				if ((object)_cameoComponent.CharComp.Character == (object)comboEvent.Character)
				{
					new Task(PlayFX(comboEvent.Color, comboEvent.AbilityType), true);
				}

				break;

			case FXEventType.Stopped:
				SetActive(false);
				break;
		}
	}

	IEnumerator PlayFX(Color fxColor, AbilityType abilityType)
	{
		SetActive(true);

		// Used as the normalized start time on layer 0.
		float randomTime = Randomizer.NextFloat(1);

		switch (abilityType)
		{
			case AbilityType.AttackMelee:
				_frontAnimator.Play("AttackMelee", 0, randomTime);
				break;
			case AbilityType.AttackRanged:
				_frontAnimator.Play("AttackRanged", 0, randomTime);
				break;
			case AbilityType.Faction:
				_frontAnimator.Play("Defense", 0, randomTime);
				break;
			case AbilityType.Special:
				_frontAnimator.Play("Special", 0, randomTime);
				break;
		}

		yield return new WaitForSeconds(0.25f);
		// sfx
		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Combo_Flames", null);
		sfxEvent.SendSFXEvent();
	}

	void SetActive(bool enable)
	{
		if (_active != enable)
		{
			_active = enable;

			if (_active)
			{
				_ActiveGlow.gameObject.SetActive(true);

				// Cancelling a pending hide keeps a quick stop-then-start from turning the glow
				// off after it was re-enabled.
				if (_disableParticlesTask != null)
				{
					_disableParticlesTask.Stop();
					_disableParticlesTask = null;
				}
			}
			else
			{
				_frontAnimator.SetTrigger("Stop");
				_disableParticlesTask = new Task(DisableParticles(), true);
			}
		}
	}

	IEnumerator DisableParticles()
	{
		yield return new WaitForSeconds(1);
		_ActiveGlow.gameObject.SetActive(false);
	}

	#endregion
}
