/*
 * Shows a tile's remaining blocked turns as a label, and resets its placement and small scale
 * whenever it is spawned or updated.
 */
using UnityEngine;

public class BlockedTurnsComponent : MonoBehaviour
{
	public UILabel Label;

	public BlockedTurnsComponent ()
	{
	}

	void OnSpawned()
	{
		Label.gameObject.SetActive(true);
		transform.localPosition = new Vector3(0, 0, 0);
		transform.localEulerAngles = new Vector3(0, 0, 0);
		transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
	}

	void OnDespawned()
	{
		Label.gameObject.SetActive(false);
	}

	public void UpdateTurns(int turns)
	{
		transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);

		// Zero or negative turns leave the label empty; 3 shows "3".
		if (turns > 0) {
			Label.text = "" + turns;
		} else {
			Label.text = string.Empty;
		}
	}
}
