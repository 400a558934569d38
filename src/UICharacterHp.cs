/*
 * Shows health as text: SetStat writes the total and clears the delta, and SetNewStat shows a new
 * total with its difference from the displayed one.
 */
using UnityEngine;

public class UICharacterHp : UIStatSimpleBarComponent {

	public UILabel StatTotal;

	public UILabel StatAdd;
	
	public void SetNewStat(int newStat)
	{
		// The old value is parsed back from the label: "120" followed by 150 shows "150" and
		// "(+30)".
		int currentStat = int.Parse(StatTotal.text);
		int statDelta = newStat - currentStat;

		SetStatTotal(newStat.ToString(), "(+" + statDelta.ToString() +")");
	}

	private void SetStatTotal(string statText, string delta = "")
	{
		if (StatTotal != null)
		{
			StatTotal.text = statText;
		}

		if (StatAdd != null)
		{
			StatAdd.text = delta;
		}
	}

	public void SetStat(float stat, bool instant, bool overiddeStatValue = false, int forceStatValue = 0, bool allowOverflow = false)
	{
		_currentStat = stat;

		if (!overiddeStatValue)
		{
			SetStatTotal(stat.ToString());
		} else {
			SetStatTotal(forceStatValue.ToString());
		}
	}

	public void ResetProgress(bool diffMatchStat = false)
	{
		SetStatTotal(_currentStat.ToString());
	}
}
