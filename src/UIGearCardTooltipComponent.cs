/*
 * Extends the gear tooltip with a row of weapon cards, one per configured rarity level, and places
 * the panel relative to a click. Start spawns the cards from the WorldUI pool into the grid once,
 * then closes. The three-argument Open stores the click, sets up the cards and the highlight, and
 * then calls the base Open. The base Open runs the RefreshGearTooltip override, which repositions
 * the panel from the stored click, so the click must be stored first.
 */
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class UIGearCardTooltipComponent : UIGearTooltipComponent
{
    [SerializeField]
    private UIGrid _grid;
    [SerializeField]
    private UIWeaponCardComponent _cardPrefab;
    [SerializeField]
    private GameObject _cardHighlight;

    List<UIWeaponCardComponent> _cards = new List<UIWeaponCardComponent>();
    private Vector2 _clickPosition;

    private void Start()
    {
		SpawnCards();
        Close();
    }

    public void Open(WeaponType weaponType, RarityLevel rarityLevel, Vector2 clickPosition)
    {
        _clickPosition = clickPosition;
        SetForgeFlow(weaponType, rarityLevel);
        Open(weaponType, rarityLevel);
    }

    void SpawnCards()
    {
        // The card count comes from the configured rarity levels; weapon types with fewer visuals
        // hide the surplus in SetForgeFlow.
        for (int i = 0; i < DataManager.Instance.GameConfiguration.GearConfiguration.RarityLevels.Count; i++)
        {
            var card = PoolManager.Pools[Pools.WorldUI].Spawn(_cardPrefab.transform);
            card.ReParent(_grid.transform);
            var uiWeaponCardComponent = card.GetComponent<UIWeaponCardComponent>();
            _cards.Add(uiWeaponCardComponent);
            card.gameObject.SetActive(true);
        }
    }

    void SetForgeFlow(WeaponType weaponType, RarityLevel rarityLevel)
    {
        for (int i = 0; i < _cards.Count; i++)
        {
            // Cards beyond the weapon type's visual count are hidden; the others are shown again.
            if (i >= weaponType.WeaponTypeLevelVisual.Visuals.Count)
            {
                _cards[i].gameObject.SetActive(false);
                continue;
            }
            _cards[i].gameObject.SetActive(true);
            var cardRarityLevel = weaponType.WeaponTypeLevelVisual.Visuals[i].RarityLevel;
            _cards[i].Init(weaponType, cardRarityLevel);
            _cards[i].SetTooltipable(false);
            // The single highlight object moves under the card whose rarity matches; if none
            // matches, it stays where a previous Open put it.
            if (cardRarityLevel == rarityLevel)
            {
                _cardHighlight.gameObject.SetActive(true);
                _cardHighlight.transform.ReParent(_cards[i].transform);
            }
        }
    }

    private void UpdatePosition()
    {
        // The panel at the background's root supplies the bounds; without one the position is left
        // unchanged.
        UIPanel uiPanel = TooltipBackground.root.GetComponent<UIPanel>();
        if (uiPanel == null)
        {
            return;
        }
        
        GearTooltipGroup.transform.localPosition = TooltipHelper.UpdateLocalPosition(_clickPosition, uiPanel.width, uiPanel.height, TooltipBackground.width, TooltipBackground.height);
    }

    protected override void RefreshGearTooltip()
    {
        base.RefreshGearTooltip();
        // Repositioning runs after the base refresh has filled the labels.
        UpdatePosition();
    }

    public void SetPosition(Vector2 position)
    {
        // A direct placement that the next RefreshGearTooltip replaces.
        GearTooltipGroup.transform.localPosition = position;
    }
}
