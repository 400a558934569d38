/*
 * Base stat bar that maps a stat onto a 0 to 1 fill by dividing it by MaxValue, and animates
 * changes with a coroutine wrapped in a Task. MaxValue must be set before SetStat or
 * ResetProgress, because float division by zero yields Infinity or NaN rather than throwing.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using System.Collections;
using UnityEngine;

public class UIStatSimpleBarComponent : MonoBehaviour
{
	public delegate void OverflowStartedHandler(UIProgressBar affectedBar, float extra);

	public UIProgressBar StatProgress;

	protected Task _animateProgressTask;

	protected float _maxValue;

	protected float _currentStat;

	protected int FramesForAnim = 10;

	/// <summary>
	/// Starts muted, so the progress sound plays only after Mute is set to false.
	/// </summary>
	protected bool _mute = true;

	public bool Mute
	{
		get
		{
			return _mute;
		}
		set
		{
			_mute = value;
		}
	}

	public float CurrentStat
	{
		get
		{
			return _currentStat;
		}
	}

	public float MaxValue
	{
		get
		{
			return _maxValue;
		}
		set
		{
			_maxValue = value;
		}
	}

	public event OverflowStartedHandler OverflowStarted;

	private void Awake()
	{
		StatProgress.value = 0f;
	}

	protected virtual void StopProgress()
	{
		if (_animateProgressTask != null)
		{
			_animateProgressTask.Stop();
			_animateProgressTask = null;
		}
	}

	public void ResetProgress()
	{
		float value = _currentStat / _maxValue;
		StatProgress.value = value;
	}

	public void SetStat(float stat, bool instant)
	{
		StopProgress();
		_currentStat = stat;
		float value = _currentStat / _maxValue;
		if (instant)
		{
			StatProgress.value = value;
		}
		else
		{
			_animateProgressTask = new Task(AnimateProgress(StatProgress, value, false), true);
		}
	}

	/// <summary>
	/// With FramesForAnim 10, a bar at 0.2 moving to 0.7 steps 0.05 per frame, then snaps to
	/// exactly 0.7. With overflow, a target of 1.3 fills to 1 and raises OverflowStarted with 0.3,
	/// and a target of -0.2 empties and reports -0.2. The progress bus is stopped at the end even
	/// when muted.
	/// </summary>
	protected IEnumerator AnimateProgress(UIProgressBar affectedBar, float targetFill, bool overflow = false)
	{
		if (!_mute)
		{
			SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, UIAudio.SFX_Progress);
			sfxEvent.SendSFXEvent();
		}
		float extra = 0f;
		if (overflow)
		{
			if (targetFill > 1f)
			{
				extra = targetFill - 1f;
			}
			else if (targetFill < 0f)
			{
				extra = targetFill;
			}
		}
		targetFill = Mathf.Clamp(targetFill, 0f, 1f);
		bool animateUp = targetFill > affectedBar.value;
		float diff = Mathf.Abs(affectedBar.value - targetFill);
		float diffPerFrame = diff / (float)FramesForAnim;
		int ctr = 0;
		while (ctr < FramesForAnim)
		{
			affectedBar.value += diffPerFrame * ((!animateUp) ? (-1f) : 1f);
			ctr++;
			yield return null;
		}
		affectedBar.value = targetFill;
		if (overflow && (extra > 0f || extra < 0f) && this.OverflowStarted != null)
		{
			this.OverflowStarted(affectedBar, extra);
		}
		MasterAudio.StopBus(UIAudio.BusProgress);
	}
}
