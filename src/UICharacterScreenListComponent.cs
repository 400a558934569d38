using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The crew screen's list of characters: one row per character in the order given, two order
/// buttons (their texts set by the screen, which does the ordering) and a back button. Clicking a
/// row raises CharacterSelectedEvent with its character. The tutorial can lock parts of it.
/// </summary>
public class UICharacterScreenListComponent : MonoBehaviour
{
    [SerializeField] private UIScrollView _scrollView;
    [SerializeField] private UIGrid _grid;
    [SerializeField] private UICharacterScreenListItemComponent _itemPrefab;
    [SerializeField] private UIButton _orderAButton;
    [SerializeField] private UILabel _orderALabel;
    [SerializeField] private UIButton _orderBButton;
    [SerializeField] private UILabel _orderBLabel;
    [SerializeField] private UIButton _backButton;

    private List<UICharacterScreenListItemComponent> _items = new List<UICharacterScreenListItemComponent>();

    private UICharacterScreenListCharacterSelectedEvent _characterSelectedEvent = new UICharacterScreenListCharacterSelectedEvent();
    private UICharacterScreenListOrderAEvent _orderAEvent = new UICharacterScreenListOrderAEvent();
    private UICharacterScreenListOrderBEvent _orderBEvent = new UICharacterScreenListOrderBEvent();
    private UICharacterScreenListBackEvent _backEvent = new UICharacterScreenListBackEvent();

    public UICharacterScreenListCharacterSelectedEvent CharacterSelectedEvent { get { return _characterSelectedEvent; } }
    public UICharacterScreenListOrderAEvent OrderAEvent { get { return _orderAEvent; } }
    public UICharacterScreenListOrderBEvent OrderBEvent { get { return _orderBEvent; } }
    public UICharacterScreenListBackEvent BackEvent { get { return _backEvent; } }

    public void Show(IEnumerable<Character> characters)
    {
        gameObject.SetActive(true);
        UpdateCharacterList(characters);
        _scrollView.ResetPosition();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the characters, in this order; rows are reused and extra rows hidden.
    /// </summary>
    public void UpdateCharacterList(IEnumerable<Character> characters)
    {
        int count = 0;
        foreach (Character character in characters)
        {
            if (count == _items.Count)
                _items.Add(CreateItem());

            UICharacterScreenListItemComponent item = _items[count];
            item.gameObject.SetActive(true);
            item.gameObject.name = count.ToString("000");
            item.Init(character);
            count++;
        }

        for (int i = count; i < _items.Count; i++)
            _items[i].gameObject.SetActive(false);

        _grid.Reposition();
    }

    public void SetOrderAText(string text)
    {
        _orderALabel.text = text;
    }

    public void SetOrderBText(string text)
    {
        _orderBLabel.text = text;
    }

    /// <summary>
    /// Scrolls the character's row to the middle and returns it; null when it is not listed.
    /// </summary>
    public GameObject CenterOnCharacter(string characterId)
    {
        UICharacterScreenListItemComponent item = _items.Find(i => i.gameObject.activeSelf && i.Character != null && i.Character.Id == characterId);
        if (item == null)
            return null;

        NGUIScrollviewHelper.CenterOnTargetInstantly(_scrollView, item.transform);
        return item.gameObject;
    }

    public void EnableFilters(bool enable)
    {
        _orderAButton.isEnabled = enable;
        _orderBButton.isEnabled = enable;
    }

    /// <summary>
    /// Lets the rows be clicked or not, except the characters whose ids are listed.
    /// </summary>
    public void EnableCharactersInput(bool enable, List<string> exceptionIds)
    {
        foreach (UICharacterScreenListItemComponent item in _items)
        {
            bool isException = exceptionIds != null && item.Character != null && exceptionIds.Contains(item.Character.Id);
            item.EnableInput(isException ? !enable : enable);
        }
    }

    public void EnableScrollView(bool enable)
    {
        _scrollView.enabled = enable;
    }

    public void EnableBackButton(bool enable)
    {
        _backButton.isEnabled = enable;
    }

    /// <summary>
    /// Order buttons and back button (NGUI click handlers).
    /// </summary>
    public void OnOrderAClicked()
    {
        _orderAEvent.Invoke();
    }

    public void OnOrderBClicked()
    {
        _orderBEvent.Invoke();
    }

    public void OnBackClicked()
    {
        _backEvent.Invoke();
    }

    private void OnDestroy()
    {
        foreach (UICharacterScreenListItemComponent item in _items)
        {
            if (item != null)
                item.ClickedEvent.RemoveListener(OnItemClicked);
        }
    }

    private UICharacterScreenListItemComponent CreateItem()
    {
        UICharacterScreenListItemComponent item = Instantiate(_itemPrefab) as UICharacterScreenListItemComponent;
        item.transform.parent = _grid.transform;
        item.transform.localScale = Vector3.one;
        item.ClickedEvent.AddListener(OnItemClicked);
        return item;
    }

    private void OnItemClicked(UICharacterScreenListItemComponent item)
    {
        _characterSelectedEvent.Invoke(item.Character);
    }
}
