using System.Collections.Generic;
using Lorrorio.SabersEdge;
using UnityEngine;

/// <summary>
/// A row of tabs (UITab) built from a prefab under a grid. Clicking an enabled tab selects it
/// (highlighted and drawn above the others) and raises TabSelected with its index; clicking a
/// disabled tab raises DisabledTabClicked instead.
/// </summary>
public class UITabController : MonoBehaviour
{
    [SerializeField] private UIGrid _grid;
    [SerializeField] private GameObject _tabPrefab;

    /// <summary>
    /// Width shared out between the tabs; -1 keeps the prefab's width.
    /// </summary>
    [SerializeField] private float _totalWidth = -1f;

    [SerializeField] private Color _selectedColor = Color.white;
    [SerializeField] private Color _unselectedColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    [SerializeField] private int _selectedDepth = 10;
    [SerializeField] private int _unselectedDepth = 5;

    private List<UITab> _tabs = new List<UITab>();
    private TabSelectedEvent _tabSelected = new TabSelectedEvent();
    private TabSelectedEvent _disabledTabClicked = new TabSelectedEvent();

    public TabSelectedEvent TabSelected { get { return _tabSelected; } }

    public TabSelectedEvent DisabledTabClicked { get { return _disabledTabClicked; } }

    /// <summary>
    /// Replaces the tabs with one per title; tabEnabled says which can be selected. With
    /// selectFirstTab the first tab is selected at once.
    /// </summary>
    public void Initialize(string[] tabText, bool[] tabEnabled, bool selectFirstTab = true)
    {
        // The listeners stay: a screen may subscribe once and show other tabs later.
        RemoveTabs();

        float width = _totalWidth > 0f && tabText.Length > 0 ? _totalWidth / tabText.Length : -1f;
        for (int i = 0; i < tabText.Length; i++)
        {
            GameObject tabObject = Instantiate(_tabPrefab) as GameObject;
            tabObject.transform.parent = _grid.transform;
            tabObject.transform.localScale = Vector3.one;
            tabObject.SetActive(true);

            UITab tab = tabObject.GetComponent<UITab>();
            tab.Initialize(i, tabText[i], width, tabEnabled[i]);
            tab.OnTabClicked.AddListener(OnTabClicked);
            _tabs.Add(tab);
        }

        _grid.Reposition();

        if (selectFirstTab && _tabs.Count > 0)
            OnTabClicked(0);
    }

    /// <summary>
    /// Selects the tab at index as if it had been clicked.
    /// </summary>
    public void OnTabClicked(int index)
    {
        if (index < 0 || index >= _tabs.Count)
            return;

        if (!_tabs[index].IsEnabled())
        {
            _disabledTabClicked.Invoke(index);
            return;
        }

        for (int i = 0; i < _tabs.Count; i++)
        {
            _tabs[i].SetColor(i == index ? _selectedColor : _unselectedColor);
            _tabs[i].SetDepth(i == index ? _selectedDepth : _unselectedDepth);
        }

        _tabSelected.Invoke(index);
    }

    /// <summary>
    /// Enables or disables every tab but those whose index is listed.
    /// </summary>
    public void EnableTabs(bool enable, List<int> exceptions)
    {
        for (int i = 0; i < _tabs.Count; i++)
        {
            if (!exceptions.Contains(i))
                _tabs[i].EnableTab(enable);
        }
    }

    public void UpdateNotifier(int index, bool enabled)
    {
        if (index >= 0 && index < _tabs.Count)
            _tabs[index].UpdateNotifier(enabled);
    }

    /// <summary>
    /// Removes the tabs and the listeners of both events; a screen opening again subscribes anew.
    /// </summary>
    public void Clear()
    {
        RemoveTabs();
        _tabSelected.RemoveAllListeners();
        _disabledTabClicked.RemoveAllListeners();
    }

    private void RemoveTabs()
    {
        foreach (UITab tab in _tabs)
        {
            if (tab != null)
            {
                tab.OnTabClicked.RemoveListener(OnTabClicked);
                // Hidden at once: the destruction only happens at the end of the frame.
                tab.gameObject.SetActive(false);
                Destroy(tab.gameObject);
            }
        }

        _tabs.Clear();
    }
}
