/*
 * Shows and opens one of three chest animators chosen by loot category. ShowChest records the
 * category and activates that chest, OpenChest sets Open, plays the chest-open sound and marks the
 * chest opened, and Reset clears both animator flags and hides all three chests. The stored
 * category and _opened flag let OnEnable bring an already opened chest back open.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;

public class GatchaChestComponent : MonoBehaviour
{
	#region Members

	[SerializeField] private Animator _regularAnimator;
	[SerializeField] private Animator _premiumAnimator;
	[SerializeField] private Animator _multiplayerAnimator;
	private bool _opened;
	private LootCategory _currentLootCategory;

	#endregion

	public void Reset()
	{
		ResetAnimator(_regularAnimator);
		ResetAnimator(_premiumAnimator);
		ResetAnimator(_multiplayerAnimator);
	}

	private void ResetAnimator(Animator animator)
	{
		animator.SetBool("Open", false);
		animator.SetBool("InstantOpen", false);
		animator.gameObject.SetActive(false);
	}

	public void OnEnable()
	{
		// A chest opened before being disabled gets InstantOpen on re-enable, so it comes back in
		// its open state.
		if (_opened)
		{
			Animator animator = GetChestAnimator(_currentLootCategory);
			animator.SetBool("InstantOpen", true);
		}
	}

	public void ShowChest(LootCategory lootCategory)
	{
		_currentLootCategory = lootCategory;
		// Only the chosen chest is activated; chests of other categories stay as they were until
		// Reset hides them.
		GetChestAnimator(lootCategory).gameObject.SetActive(true);
		_opened = false;
	}

	public void OpenChest()
	{
		Animator animator = GetChestAnimator(_currentLootCategory);
		animator.gameObject.SetActive(true);
		animator.SetBool("Open", true);
		
		var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Chest_Open);
		sfxEvent.SendSFXEvent();
			
		_opened = true;
	}

	private Animator GetChestAnimator(LootCategory lootCategory)
	{
		Animator chestAnimator;
		// Premium and Reward share the premium chest, Multiplayer has its own, and every other
		// category falls to the regular chest.
		switch (lootCategory)
		{
		case LootCategory.Premium:
		case LootCategory.Reward:
			chestAnimator = _premiumAnimator;
			break;
		case LootCategory.Multiplayer:
			chestAnimator = _multiplayerAnimator;
			break;
		default:
			chestAnimator = _regularAnimator;
			break;
		}

		return chestAnimator;
	}
}
