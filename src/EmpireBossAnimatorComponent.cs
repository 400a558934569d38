/*
 * Drives extra boss animation on top of the character animator on the parent object. Start finds
 * that animator, the two hurt-parts Animation children (by name) and the SequenceManager. Each
 * Update then hides a parts object once its clip stops, flips the idle variation when the
 * animator's random timer runs out, and advances any gear movement started by MoveGear.
 * ShowHurtParts uses the animator's mega defence parameter to pick which parts animation plays.
 */
using Lorrorio.SabersEdge.Events;
using UnityEngine;


public class EmpireBossAnimatorComponent : MonoBehaviour
{
	private readonly int _paramRandomTime = Animator.StringToHash("ParamRandomTime");
	private readonly int _paramIdleVariation = Animator.StringToHash("ParamIdleVariation");
	private readonly int _paramIsMegaDefence = Animator.StringToHash("ParamIsMegaDefence");

	private CharacterAnimatorComponent _animatorComponent;
	private Animation _partsAnimation;
	private Animation _megaDefencePartsAnimation;
	private SequenceManager _sequenceManager;

	private int _idleVariation;
	private PropMove _gearMove;

	private void Start()
	{
		_animatorComponent = gameObject.transform.parent.GetComponent<CharacterAnimatorComponent>();

		//Get Animation
		_partsAnimation = gameObject.transform.parent.Find("empire_boss@hurt_parts").GetComponent<Animation>();
		_megaDefencePartsAnimation = gameObject.transform.parent.Find("empire_boss@mega_defense_hurt_parts").GetComponent<Animation>();

		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		_sequenceManager = gameplayManager.SequenceManager;
	}

	private void Update()
	{
		//hide part boss
		if (!_megaDefencePartsAnimation.isPlaying && _megaDefencePartsAnimation.gameObject.activeSelf)
		{
			_megaDefencePartsAnimation.gameObject.SetActive(false);
		}

		//hide part boss
		if (!_partsAnimation.isPlaying && _partsAnimation.gameObject.activeSelf)
		{
			_partsAnimation.gameObject.SetActive(false);
		}

		//set random cinematic
		float randomScale = _animatorComponent.CharacterAnimator.GetFloat(_paramRandomTime);
		if (randomScale <= 0)
		{
			// Alternates between 0 and 1 on every frame that the parameter is at or below zero.
			_idleVariation = _idleVariation == 0 ? 1 : 0;
			_animatorComponent.CharacterAnimator.SetFloat(_paramIdleVariation, _idleVariation);
		}

		//update gear movement
		if (_gearMove != null)
		{
			_gearMove.Update();
		}
	}

	public void ShowHurtParts()
	{
		float isMegaDefence = _animatorComponent.CharacterAnimator.GetFloat(_paramIsMegaDefence);
		// Exact float comparison: any nonzero value, such as 1, selects the mega defence parts.
		if (isMegaDefence == 0)
		{
			_partsAnimation.gameObject.SetActive(true);
			_partsAnimation.Play();
		}
		else
		{
			_megaDefencePartsAnimation.gameObject.SetActive(true);
			_megaDefencePartsAnimation.Play();
		}
	}

	public void PlaySFX(string clipId)
	{
		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, clipId);
		sfxEvent.SendSFXEvent();
	}

	public void TransformBeforeFinished()
	{
		_sequenceManager.Trigger(new SequenceTriggerInfo(_animatorComponent.SequenceID + "_attack", "TransformationBeforeCompleted", 0f), null);
	}

	public void MoveGear( Transform prop, Vector3 dest )
	{
		// Replaces any move still in progress; Update advances only the newest PropMove.
		_gearMove = new PropMove( prop.gameObject, prop.position, dest,25, PropMove.ETrajectoryType.DEFAULT, 2.5f );
		_gearMove.Start();
	}
}
