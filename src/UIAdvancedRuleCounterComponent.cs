/*
 * One rule row shown either as a countdown timer or as a count out of a maximum. Each Init method
 * picks the mode by toggling the two roots and sets the first value.
 */
using UnityEngine;

public class UIAdvancedRuleCounterComponent : MonoBehaviour {
	[SerializeField]
	private GameObject _timerRoot;
	[SerializeField]
	private UILabel _timerLabel;
	[SerializeField]
	private GameObject _counterRoot;
	[SerializeField]
	private UILabel _counterLabel;

	private int _maxCount;
	private int _lastTimeInSec;

	public void InitTimer (int timeInSec) {
		_timerRoot.SetActive (true);
		_counterRoot.SetActive (false);

		SetTimer (timeInSec);
	}

	public void InitCounter (int maxCount) {
		_timerRoot.SetActive (false);
		_counterRoot.SetActive (true);

		_maxCount = maxCount;
		SetCounter (0);
	}

	public void SetTimer (int timeInSec) {
		if (timeInSec < 0) {
			timeInSec = 0;
		}
		// Relabeling is skipped when the value is unchanged; since _lastTimeInSec starts at 0,
		// InitTimer(0) leaves the label text as it was.
		if (_lastTimeInSec == timeInSec) {
			return;
		}

		// For example, 125 seconds gives 2 minutes and 5 seconds, shown as 2:05; negative input
		// has already been clamped to 0.
		var minute = timeInSec / 60;
		var seconds = timeInSec - (minute * 60);
		_timerLabel.text = string.Format("{0}:{1}", minute, seconds.ToString("00"));
		_lastTimeInSec = timeInSec;
	}

	public void SetCounter (int count) {
		_counterLabel.text = string.Format("{0}/{1}", count, _maxCount);
	}
}
