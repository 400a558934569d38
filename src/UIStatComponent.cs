/*
 * Shows an integer stat as a label, a main bar, a diff bar and separate "more" and "less" change
 * labels. SetNewStat reads the previous value back from the label, so the label text doubles as
 * the stored old value.
 */
using Lorrorio.Core;
using UnityEngine;

public class UIStatComponent : MonoBehaviour
{
	[SerializeField]
	private UILabel _valueLabel;

	[SerializeField]
	private UIProgressBar _bar;

	[SerializeField]
	private UIProgressBar _diffBar;

	[SerializeField]
	private UILabel _valueMore;

	[SerializeField]
	private UILabel _valueLess;

	private void Awake()
	{
		// Both change labels are switched on and cleared, so later updates only need to change
		// their text.
		if (_valueMore != null && _valueLess != null)
		{
			_valueMore.gameObject.SetActive(true);
			_valueLess.gameObject.SetActive(true);
			SetDiffTextValue(0);
		}
	}

	public void SetStat(int stat, int maxStat)
	{
		SetStat(stat, stat, maxStat);
	}

	public void SetNewStat(int stat, int maxStat)
	{
		int oldStat;
		// Empty or unparsable text leaves oldStat at 0, which matches the empty label written for
		// a zero stat.
		int.TryParse(_valueLabel.text, out oldStat);
		SetStat(oldStat, stat, maxStat);
	}

	public void SetStat(int oldStat, int newStat, int maxStat)
	{
		// The diff bar holds the larger fraction and the main bar the smaller; for example, old 3,
		// new 5 and max 10 give diff 0.5, bar 0.3 and "(+2)".
		if (oldStat != newStat)
		{
			_valueLabel.text = newStat.ToString();
			if (oldStat < newStat)
			{
				SetDiffBarValue((float)newStat / (float)maxStat);
				SetBarValue((float)oldStat / (float)maxStat);
			}
			else
			{
				SetDiffBarValue((float)oldStat / (float)maxStat);
				SetBarValue((float)newStat / (float)maxStat);
			}
		}
		else
		{
			_valueLabel.color = Color.white;
			_valueLabel.text = ((newStat != 0) ? newStat.ToString() : string.Empty);
			SetDiffBarValue(0f);
			SetBarValue((float)newStat / (float)maxStat);
		}
		SetDiffTextValue(newStat - oldStat);
	}

	private void SetBarValue(float value)
	{
		if (_bar != null)
		{
			_bar.value = value;
		}
	}

	private void SetDiffBarValue(float value)
	{
		if (_diffBar != null)
		{
			_diffBar.value = value;
		}
	}

	private void SetDiffTextValue(int diff)
	{
		if (_valueMore != null && _valueLess != null)
		{
			if (diff > 0)
			{
				_valueMore.text = "(+" + diff.ToString() + ")";
				_valueLess.text = string.Empty;
			}
			else if (diff < 0)
			{
				_valueMore.text = string.Empty;
				_valueLess.text = "(" + diff.ToString() + ")";
			}
			else
			{
				_valueMore.text = string.Empty;
				_valueLess.text = string.Empty;
			}
		}
	}
}
