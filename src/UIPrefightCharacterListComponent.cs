/*
 * Builds and manages a scrolling grid of pooled character list items for prefight crew selection.
 * Populate spawns one item per character plus empty filler items, each wired so its click is
 * forwarded through CharacterCardClickedEvent, and ClearPanel unhooks and despawns them again.
 * Populate appends to the existing list without clearing it, so ClearPanel is needed between
 * refills. The other methods walk the item list to change selection, availability, input and
 * lookup, skipping or special-casing empty items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.WorldMap;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using PathologicalGames;

public class UIPrefightCharacterListComponent : MonoBehaviour
{
    [SerializeField]
    private UIGrid _grid;
    [SerializeField]
    private UIScrollView _scrollView;
    [SerializeField]
    private UIPrefightCharacterListItemComponent _listItemPrefab;

    /// <summary>
    /// Every spawned item, real or empty, in creation order; all the state methods below iterate
    /// this list.
    /// </summary>
    private List<UIPrefightCharacterListItemComponent> _listItems = new List<UIPrefightCharacterListItemComponent>();

    private PrefightCharacterCardClickedEvent _characterCardClickedEvent = new PrefightCharacterCardClickedEvent();

    public PrefightCharacterCardClickedEvent CharacterCardClickedEvent { get { return _characterCardClickedEvent; } }

    void OnDestroy()
    {
        if(_listItems != null)
        {
            _listItems.Clear();
        }
    }

    public void ClearPanel()
    {
        if(_listItems != null)
        {
            foreach(UIPrefightCharacterListItemComponent item in _listItems)
            {
                // The listener is removed before the item goes back to the pool because
                // CreateCharacterItem adds it again when the instance is reused; leaving it would
                // forward each click twice.
                item.ClickedEvent.RemoveListener(HandlePrefightCharacterCardSelected);
                PoolManager.Pools[Pools.WorldUI].Despawn(item.transform);
            }

            _listItems.Clear();
        }
    }
    
    public void Populate(IEnumerable<Character> characters)
    {
        // Strongest characters come first by TotalPOW, with ties ordered by name.
        List<Character> orderedCharacters = characters.OrderByDescending(c => c.TotalPOW).ThenBy(c => c.Name).ToList();
        _scrollView.gameObject.SetActive(true);
        // Selection marks come from the current player's active crew, checked by list membership.
        List<Character> selectedCharacters = new List<Character>(DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters);
        foreach (Character character in orderedCharacters)
        {		
            UIPrefightCharacterListItemComponent characterItem = CreateCharacterItem(character);
            bool selected = selectedCharacters.Contains(character);
            characterItem.SetSelected(selected);            
        }

        // Fills the visible area with empty slots: panel width divided by cell width, rounded up,
        // times two. For example a width of 800 and a cell width of 150 give 6 * 2 = 12, so five
        // characters get seven empty items; when the characters already reach that count the loop
        // does not run.
        int guiPanelCharacterCount = Mathf.CeilToInt(_scrollView.panel.width / _grid.cellWidth) * 2;
        for (int i = 0; i < guiPanelCharacterCount - orderedCharacters.Count; i++)
        {
            UIPrefightCharacterListItemComponent characterItem = CreateCharacterItem(null);  
            characterItem.SetSelected(false);

        }



        _grid.Reposition();
        
        //This needs to happen to fix an issue with the UI not properly
        //calculating the scrollview.
        _grid.gameObject.SetActive(false);
        _grid.gameObject.SetActive(true);
    }

    public UIPrefightCharacterListItemComponent CreateCharacterItem(Character character)
    {
        Transform listItem = PoolManager.Pools[Pools.WorldUI].Spawn(_listItemPrefab.transform);
        listItem.ReParent(_grid.transform);
        listItem.gameObject.name = character == null ? string.Empty : character.Localization.Name;
        UIPrefightCharacterListItemComponent characterItem = listItem.GetComponent<UIPrefightCharacterListItemComponent>();
        characterItem.ClickedEvent.AddListener(HandlePrefightCharacterCardSelected);
        // Init runs after the listener is attached and resets the item's selected, available and
        // usable marks.
        characterItem.Init(character);
        _listItems.Add(characterItem);
        return characterItem;
    }

    public void ToggleAvailable(bool available, AdvancedFightRules advancedFightRules)
    {
        List<Character> unavailableCharacters = new List<Character>(DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters);
        foreach (UIPrefightCharacterListItemComponent listItem in _listItems)
        {
            bool toggleAvailable = available;
            bool usable = true;
            // When the list is being made unavailable, characters already in the active crew,
            // matched by Id, stay available; empty items are always shown available.
            if (listItem.Character != null && !available && unavailableCharacters.Any(c => c.Id == listItem.Character.Id))
            {
                toggleAvailable = true;
            }
            if(advancedFightRules != null && listItem.Character != null)
            {
                // Without fight rules every character stays usable; with rules each character is
                // tested on its own.
                usable = advancedFightRules.TestConditions(listItem.Character);
            }
            listItem.SetAvailable(listItem.Character == null || toggleAvailable);
            listItem.SetUsable(usable);
        }
    }

    private void HandlePrefightCharacterCardSelected(Character character)
    {
        _characterCardClickedEvent.Invoke(character);
    }
    
    /// <summary>
    /// Matches by Id and skips empty items; character itself must be non-null because its Id is
    /// read.
    /// </summary>
    public void SetCharacterSelected(Character character, bool selected)
    {
        foreach (UIPrefightCharacterListItemComponent childObj in _listItems)
        {    
            if(childObj.Character ==null)
            {                   
                continue;
            }
            else if (childObj.Character.Id == character.Id)
            {
                childObj.SetSelected(selected);
            }
        }
    }

    public void SetScrollingEnabled(bool enabled)
    {
        _scrollView.enabled = enabled;
    }

    public void EnableCharacters(bool enable, List<string> characterIdExceptions)
    {
        foreach(UIPrefightCharacterListItemComponent childObj in _listItems)
        {
            if(childObj.Character != null)
            {
                // Listed ids get the opposite state: with enable false and one id in the
                // exceptions, only that character still accepts clicks.
                if(characterIdExceptions.Contains(childObj.Character.Id))
                {
                    childObj.SetEnabled(!enable);
                }
                else
                {
                    childObj.SetEnabled(enable);
                }
            }
        }
    }

    public GameObject GetCharacterGameObject(string characterId)
    {
        // Returns null when no item has that Id; empty items never match.
        UIPrefightCharacterListItemComponent characterItem = _listItems.FirstOrDefault(c => c.Character != null && c.Character.Id == characterId);
        if (characterItem == null)
        {
            return null;
        }

        return characterItem.gameObject;
    }
}
