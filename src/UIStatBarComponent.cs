/*
 * Extends the simple stat bar with a second "diff" bar, coloured change text and a total label, to
 * preview how a stat would move. ShowDiff and SetStat stop any running animations before starting
 * new ones, so neither bar is ever driven by two tasks at once. ResetProgress returns everything
 * to the plain current value.
 */
using Lorrorio.Core;
using UnityEngine;

public class UIStatBarComponent : UIStatSimpleBarComponent
{
	public UIProgressBar ProgressDiff;

	public UILabel StatTotal;

	public UILabel StatDiff;

	public UILabel OverflowLabel;

	public TweenColor ColorTween;

	public bool ShowCurrentOverMax;

	[SerializeField]
	private bool _colorStatTotal;

	private Task _animateProgressDiffTask;

	private void Awake()
	{
		StatProgress.value = 0f;
		SetStatDiff(string.Empty);
		ProgressDiff.value = 0f;
		if (OverflowLabel != null)
		{
			OverflowLabel.text = string.Empty;
		}
	}

	/// <summary>
	/// Also stops the diff-bar animation, which the base class does not track.
	/// </summary>
	protected override void StopProgress()
	{
		base.StopProgress();
		if (_animateProgressDiffTask != null)
		{
			_animateProgressDiffTask.Stop();
			_animateProgressDiffTask = null;
		}
	}

	public void SetDiff(float targetStat)
	{
		ProgressDiff.value = targetStat / _maxValue;
	}

	public void ShowDiff(float targetStat, bool allowOverflow = false, bool overrideValue = false, string statOverrideValue = "")
	{
		StopProgress();
		float statProgress = 0f;
		float diffProgress = 0f;
		// A diff bar at zero is seeded with the current fraction so it animates from the current
		// stat rather than from empty.
		if (ProgressDiff.value.Equals(0f))
		{
			ProgressDiff.value = _currentStat / _maxValue;
		}
		float difference = targetStat - _currentStat;
		if (!difference.Equals(0f))
		{
			if (StatDiff != null)
			{
				StatDiff.gameObject.SetActive(true);
				StatDiff.color = ((!(difference > 0f)) ? ColorConverter.HexToRGB("FF0000") : ColorConverter.HexToRGB("00FF00"));
			}
			// The minus sign comes from the integer itself: with current 40, a target of 30 gives
			// "(-10)" and a target of 55 gives "(+15)".
			SetStatDiff(((!(difference > 0f)) ? "(" : "(+") + (int)difference + ")");
		}
		else
		{
			SetStatDiff(string.Empty);
		}
		if (_colorStatTotal && StatTotal != null)
		{
			StatTotal.color = ((!(difference > 0f)) ? ((!(difference < 0f)) ? ColorConverter.HexToRGB("FFFFFF") : ColorConverter.HexToRGB("FF0000")) : ColorConverter.HexToRGB("00FF00"));
		}
		if (ColorTween != null)
		{
			ColorTween.enabled = (targetStat >= _currentStat);
		}
		// Example with max 100, current 40 and target 30: the diff bar turns grey and animates to
		// 0.4 while the main bar animates down to 0.3. For an increase, or when allowOverflow is
		// set, the main bar animates to the current fraction and the diff bar moves to the target.
		if (targetStat < _currentStat && !allowOverflow)
		{
			ProgressDiff.foregroundWidget.color = ColorConverter.HexToRGB("888888");
			statProgress = targetStat / _maxValue;
			diffProgress = _currentStat / _maxValue;
		}
		else
		{
			if (ColorTween != null)
			{
				ColorTween.PlayForward();
			}
			statProgress = _currentStat / _maxValue;
			diffProgress = targetStat / _maxValue;
		}
		_animateProgressTask = new Task(AnimateProgress(StatProgress, statProgress), true);
		_animateProgressDiffTask = new Task(AnimateProgress(ProgressDiff, diffProgress, allowOverflow), true);
		if (overrideValue)
		{
			SetStatTotal(statOverrideValue);
		}
		else
		{
			SetStatTotal(targetStat.ToString());
		}
	}

	private void SetStatTotal(string statText)
	{
		if (StatTotal != null)
		{
			if (ShowCurrentOverMax)
			{
				// With max 100 and text "30" this reads "30/100".
				StatTotal.text = statText + "/" + _maxValue;
			}
			else
			{
				StatTotal.text = statText;
			}
		}
	}

	private void SetStatDiff(string statDiffText)
	{
		if (StatDiff != null)
		{
			StatDiff.text = statDiffText;
		}
	}

	/// <summary>
	/// When called through a UIStatBarComponent reference, ResetProgress() binds here with
	/// diffMatchStat false, because C# prefers applicable overloads declared in the derived class.
	/// </summary>
	public void ResetProgress(bool diffMatchStat = false)
	{
		float value = _currentStat / _maxValue;
		SetStatTotal(_currentStat.ToString());
		StatProgress.value = value;
		if (ProgressDiff != null)
		{
			ProgressDiff.value = ((!diffMatchStat) ? 0f : value);
		}
		SetStatDiff(string.Empty);
		if (OverflowLabel != null)
		{
			OverflowLabel.text = string.Empty;
		}
		if (OverflowLabel != null)
		{
			OverflowLabel.text = string.Empty;
		}
		if (_colorStatTotal && StatTotal != null)
		{
			StatTotal.color = ColorConverter.HexToRGB("FFFFFF");
		}
	}

	/// <summary>
	/// The bar always follows stat, while the label shows forceStatValue instead when
	/// overiddeStatValue is set.
	/// </summary>
	public void SetStat(float stat, bool instant = true, bool overiddeStatValue = false, int forceStatValue = 0, bool allowOverflow = false)
	{
		StopProgress();
		_currentStat = stat;
		float value = _currentStat / _maxValue;
		if (!overiddeStatValue)
		{
			SetStatTotal(stat.ToString());
		}
		else
		{
			SetStatTotal(forceStatValue.ToString());
		}
		if (instant)
		{
			StatProgress.value = value;
		}
		else
		{
			_animateProgressTask = new Task(AnimateProgress(StatProgress, value, allowOverflow), true);
		}
	}
}
