/*
 * Moves a character in a straight line from origin to destination at a fixed speed, driven by
 * calling Update every frame. A move can start at once through Start. It can also wait until the
 * character's animator reaches the state named by its AnimMoveTrigger and every move registered
 * through WaitForMove reports Ready, so several moves can begin together. While moving, the
 * character faces the move rotation. It fires the stop-move trigger shortly before arrival and
 * snaps to the destination rotation at the end.
 */
using UnityEngine;
using Lorrorio.Core;
using System.Collections.Generic;
using System.Linq;

public class CharacterMove
{
	public enum AnimMoveTrigger
	{
		IMMEDIATE,
		ANIM_ROOT,
		ANIM_ACTION_IDLE,
		ANIM_SPECIAL_IDLE,
	}

	private CharacterComponent _character;

	private Vector3 _origin;
	private Vector3 _destination;
	private float _time;
	private float _distance;
	private float _speed;
	private Quaternion _originRotation;
	private Quaternion _destinationRotation;
	private Quaternion _moveRotation;
	private bool _endRotationTriggered = false;

	private bool _started = false;
	private bool _completed = false;

	private bool _ready = false;
	private float _lerpRatioStopMotion;
	private float _lerpRatioRotation;

	private List<CharacterMove> _waitMoveReady = new List<CharacterMove>();
	private AnimMoveTrigger _moveTrigger;

	private int _triggerMove = Animator.StringToHash ("TriggerMove");
	private int _triggerStopMove = Animator.StringToHash ("TriggerStopMove");

	public CharacterMove(CharacterComponent character, AnimMoveTrigger trigger, Vector3 origin, Vector3 destination, float speed)
	{
		_character = character;
		_origin = origin;
		_destination = destination;
		_speed = speed;
		_moveTrigger = trigger;

		_time = 0;
		_distance = Vector3.Distance (_origin, _destination);

		_originRotation = _character.gameObject.transform.rotation;
		_moveRotation = Quaternion.LookRotation (_destination - _origin);
		// The short constructor ends the move facing the way the character faced when the move was
		// built.
		_destinationRotation = _originRotation;
	}

	public CharacterMove(CharacterComponent character, AnimMoveTrigger trigger, Vector3 origin, Vector3 destination, float speed, Quaternion destinationRotation, Quaternion moveRotation)
	{
		_character = character;
		_origin = origin;
		_destination = destination;
		_speed = speed;
		_moveTrigger = trigger;

		_time = 0;
		_distance = Vector3.Distance (_origin, _destination);

		_originRotation = _character.gameObject.transform.rotation;
		_moveRotation = moveRotation;
		_destinationRotation = destinationRotation;
	}

	public bool Completed {
		get { return _completed; }
	}

	public bool Ready{
		get { return _ready; }
	}

	/// <summary>
	/// Start(false) clears both flags, so the move waits in Update for its animation condition.
	/// </summary>
	public void Start(bool immediate = true)
	{
		_started = immediate;
		_ready = immediate;
		if (immediate)
		{
			_character.CharacterAnimator.SetTrigger (_triggerMove);
		}
	}

	public void WaitForMove(CharacterMove moveToWait)
	{
		_waitMoveReady.Add (moveToWait);
	}

	private bool IsWaitOver()
	{
		return _waitMoveReady.All (move => move.Ready);
	}

	public void Update()
	{
		if(Time.timeScale == 0) return;

		if (!_completed && _started)
		{
			_time += Time.deltaTime;

			// tParam is the fraction of the distance covered, clamped at 1; e.g. speed 2 and
			// distance 4 give 0.5 after one second.
			float traveledDist = _time * _speed;
			float tParam = Mathf.Min (traveledDist / _distance, 1f);

			_character.gameObject.transform.position = Vector3.Lerp (_origin, _destination, tParam);

			if (_lerpRatioStopMotion == 0f)
			{
				// _time / tParam equals _distance / _speed, the total move time. With 2 seconds
				// the stop ratio is (2 - 0.05) / 2 = 0.975, so TriggerStopMove fires with 0.05
				// seconds left.
				float timeDuration = _time / tParam;
				_lerpRatioStopMotion = (timeDuration - 0.05f) / timeDuration;
			}

			if(_lerpRatioRotation == 0f)
			{
				float timeDuration = _time / tParam;
				_lerpRatioRotation = 0.05f / timeDuration;
			}

			if(!_endRotationTriggered && tParam >= _lerpRatioStopMotion)
			{
				_endRotationTriggered = true;
				_character.CharacterAnimator.SetTrigger(_triggerStopMove);
			}

			if (tParam >= 1f)
			{
				_completed = true;
				_character.gameObject.transform.rotation = _destinationRotation;
			}
			else
			{
				_character.gameObject.transform.rotation = _moveRotation;
			}
		}
		else if (!_started)
		{
			// Ready is set by the animation condition alone. The move still waits until every move
			// in _waitMoveReady is Ready too; Start then marks it started and ready.
			if ((_moveTrigger == AnimMoveTrigger.ANIM_ROOT && _character.CharacterAnimator.IsInRootAnim()
				|| _moveTrigger == AnimMoveTrigger.ANIM_ACTION_IDLE && _character.CharacterAnimator.IsInActionIdleAnim()
				|| _moveTrigger == AnimMoveTrigger.ANIM_SPECIAL_IDLE && _character.CharacterAnimator.IsInSpecialIdleAnim()
				|| _moveTrigger == AnimMoveTrigger.IMMEDIATE))
			{
				_ready = true;
			}

			if (_ready && IsWaitOver ())
			{
				Start ();
			}
		}
	}
}
