/*
 * Shows one tab at a time from an ordered list. Start opens the first tab and ShowNext advances to
 * the next, and the marker at the same index lights while the others turn off.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITabPopupHandler : MonoBehaviour 
{
    public List<GameObject> Tabs;
    public List<UITabMarker> Markers;

    private int _index;

	void Start () 
    {
        if (Tabs.Count > 0)
        {
            CloseAllTabs();
            Tabs[0].SetActive(true);

            _index = 0;
        }

        if (Markers.Count > 0)
            _UpdateTabMarkers();
	}

    public void ShowNext()
    {
        // The index grows even past the last tab. E.g. with 3 tabs, index 2 shows the last one;
        // the next call makes it 3, and 3 + 1 > 3, so nothing on screen changes.
        _index++;
        if ((_index + 1) <= Tabs.Count)
        {
            CloseAllTabs();
            Tabs[_index].SetActive(true);

            if (Markers.Count > 0)
                _UpdateTabMarkers();
        }
    }

    // Make current marker on, and others off
    private void _UpdateTabMarkers()
    {
        for (int i = 0; i < Markers.Count; i++ )
            Markers[i].Off();

        // Markers needs an entry at _index; with fewer markers than the tab reached, this indexing
        // throws.
        Markers[_index].On();
    }

    private void CloseAllTabs()
    {
        for (int i = 0; i < Tabs.Count; i++)
            Tabs[i].SetActive(false);
    }
}
