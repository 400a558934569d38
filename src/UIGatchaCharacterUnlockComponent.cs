/*
 * Runs a full-screen character unlock sequence that borrows the shared 3D tavern scene, plays
 * effects that depend on rarity, then hands the scene back. StartUnlockEvent records whether the
 * tavern was active and which character it showed, then switches the tavern to the unlock camera
 * and schedules timed steps. After Delays.leadIn the level-up effect plays, and after a further
 * Delays.continueButton, Complete shows the continue button and listens for a full-screen tap. The
 * tap passes through OnFullScreenInput and Continue to Done, which restores the recorded tavern
 * state and then invokes the callback given to SetCompleteCallback.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using System;
using UnityEngine;

public class UIGatchaCharacterUnlockComponent : UIBaseFullscreenPanelComponent
{
	[Serializable]
	public class Delays
	{
		public float leadIn;

		public float continueButton;
	}

	private Action _callback;

	[SerializeField]
	private UICharacterDetailPanelComponent _characterDetail;

	[SerializeField]
	private GameObject _continueButton;

	[SerializeField]
	private UIRarityPanelComponent _rarityPanel;

	/// <summary>
	/// Indexed directly by the rarity value, so it needs an entry at every rarity index that can
	/// occur.
	/// </summary>
	[SerializeField]
	private GameObject[] _upgradeFXPrefab;

	private GameObject _upgradeFX;

	[SerializeField]
	private UIAttributeTooltipComponent _skillTooltip;

	[SerializeField]
	private UIFullScreenInputComponent _fullScreenInput;

	[SerializeField]
	private UICharacterScreenDetailsSheetComponent _characterSheetPrefab;

	[SerializeField]
	private Transform _characterSheetAnchor;

	private UICharacterScreenDetailsSheetComponent _sheetComponent;

	/// <summary>
	/// Captured when the unlock starts so Done can return the tavern and "TavernGeo3D" to the same
	/// active state.
	/// </summary>
	private bool _wasInCrewScreen;

	private Character _characterToRestore;

	private Animator _animator;

	private UICameraLayerSelector _cameraLayerSelector;

	private UITavern _tavern;

	[SerializeField]
	private Delays _delays;

	public override MenuType MenuType
	{
		get
		{
			return MenuType.Loot;
		}
	}

	public void SetCompleteCallback(Action callback)
	{
		_callback = callback;
	}

	/// <summary>
	/// The details sheet is created once and reused for every unlock. An object tagged "UI_Camera"
	/// with a UICameraLayerSelector must exist when this runs.
	/// </summary>
	private void Awake()
	{
		_sheetComponent = UnityEngine.Object.Instantiate(_characterSheetPrefab) as UICharacterScreenDetailsSheetComponent;
		_sheetComponent.transform.ReParent(_characterSheetAnchor);
		_animator = base.GetComponent<Animator>();
		_cameraLayerSelector = GameObject.FindGameObjectWithTag("UI_Camera").GetComponent<UICameraLayerSelector>();
	}

	public void StartUnlockEvent(Character c)
	{
		_cameraLayerSelector.SetLayerMask(UICameraLayerSelector.MaskType.UnlockScreen);
		_animator.SetInteger("Rarity", (int)c.Rarity);
		_tavern = RegisterComponent.GetComponent<UITavern>("Tavern3D");
		_characterToRestore = _tavern.Character;
		_wasInCrewScreen = _tavern.gameObject.activeSelf;
		_tavern.gameObject.SetActive(true);
		_tavern.SwitchCamForCharacterUnlock();
		_tavern.ShowCharacter(c);
		RegisterComponent.GetGameObject("TavernGeo3D").SetActive(true);
		RegisterComponent.GetComponent<Animator>("TavernRenderCam").CrossFade("Anm_UnlockScreen", 0f);
		_characterDetail.ShowCharacterStats(c, false);
		_rarityPanel.SetCharacter(c);
		_continueButton.SetActive(false);
		Messenger.Default.Send(new CharacterScreenEvent());
		_sheetComponent.Init(c);
		ChangeAttributeTooltipLayer(true);
		LeanTween.delayedCall(_delays.leadIn, (Action)delegate
		{
			// Integer division maps pairs of rarity values onto one sound; for example, rarities 4
			// and 5 both give index 2.
			SFXEvent sFXEvent = new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.SFX_UnlockUpgrade[(int)c.Rarity / 2]);
			sFXEvent.SendSFXEvent();
			_tavern.CharacterLevelUp(false);
			_upgradeFX = UnityEngine.Object.Instantiate(_upgradeFXPrefab[(int)c.Rarity]) as GameObject;
			_upgradeFX.transform.ReParent(RegisterComponent.GetComponent<Transform>("TavernGround"));
			ParticleSystem[] componentsInChildren = _upgradeFX.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem particleSystem in componentsInChildren)
			{
				particleSystem.Play();
			}
			LeanTween.delayedCall(_delays.continueButton, new Action(Complete));
		});
	}

	public void Complete()
	{
		// OnFullScreenInput unsubscribes itself, so one subscription here leads to one Continue.
		if (_continueButton != null)
		{
			_continueButton.SetActive(true);
		}
		if (_fullScreenInput != null)
		{
			_fullScreenInput.FullScreenInput += OnFullScreenInput;
		}
	}

	/// <summary>
	/// _callback is invoked without a null check, so SetCompleteCallback must be called before Done
	/// runs.
	/// </summary>
	public void Done()
	{
		UnityEngine.Object.Destroy(_upgradeFX);
		_cameraLayerSelector.SetLayerMask(UICameraLayerSelector.MaskType.Default);
		RegisterComponent.GetComponent<Animator>("TavernRenderCam").CrossFade("Anm_TavernCamera", 0f);
		_tavern.HideCharacter();
		_tavern.gameObject.SetActive(_wasInCrewScreen);
		if (_wasInCrewScreen)
		{
			_tavern.SwitchCamForCharacterScreen();
			if (_characterToRestore != null)
			{
				_tavern.ShowCharacter(_characterToRestore);
				// Cleared so that a later unlock does not show this character again.
				_characterToRestore = null;
			}
		}
		RegisterComponent.GetGameObject("TavernGeo3D").SetActive(_wasInCrewScreen);
		base.gameObject.SetActive(false);
		ChangeAttributeTooltipLayer(false);
		_callback();
	}

	private void Continue()
	{
		_continueButton.SetActive(false);
		_animator.SetTrigger("FadeOut");
		// Done waits for the length of whichever layer-0 state is current when this line runs.
		LeanTween.delayedCall(_animator.GetCurrentAnimatorStateInfo(0).length, new Action(Done));
		SFXEvent sFXEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Character_Unlock_Transition);
		sFXEvent.SendSFXEvent();
	}

	private void OnFullScreenInput()
	{
		_fullScreenInput.FullScreenInput -= OnFullScreenInput;
		Continue();
	}

	/// <summary>
	/// Passing true moves the tooltip to "CharacterUnlockScreenUI" and passing false moves it back
	/// to "2DUI". If no "AttributeTooltip" is registered, nothing happens.
	/// </summary>
	private void ChangeAttributeTooltipLayer(bool entering)
	{
		UIAttributeTooltipComponent component = RegisterComponent.GetComponent<UIAttributeTooltipComponent>("AttributeTooltip");
		if (component != null)
		{
			component.ChangeLayer((!entering) ? "2DUI" : "CharacterUnlockScreenUI");
		}
	}
}
