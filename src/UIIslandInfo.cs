/*
 * Shows a location's localized name. It starts hidden and reactivates its own game object on each
 * Show.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class UIIslandInfo : MonoBehaviour {

	public UILocalize LocationName;
	

	void Start()
	{
		Hide();
	}

	public void Show(Location location)
	{
		this.gameObject.SetActive(true);
		this.LocationName.key = location.Localization.Name;
        this.LocationName.Localize();
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}
}
