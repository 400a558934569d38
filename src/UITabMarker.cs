/*
 * Shows a tab marker as on or off by activating one of two objects and deactivating the other.
 */
using UnityEngine;

public class UITabMarker : MonoBehaviour {

    public GameObject MarkerON;
    public GameObject MarkerOFF;

    public void On()
    {
        MarkerON.SetActive(true);
        MarkerOFF.SetActive(false);
    }

    public void Off()
    {
        MarkerON.SetActive(false);
        MarkerOFF.SetActive(true);
    }

}
