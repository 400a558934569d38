/*
 * Fills one row of a multiplayer reward list: the ranking threshold as a percentage, the row's
 * reward in a scroller, light or dark backgrounds, and a highlight for the player's row.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

public class UIMultiplayerRewardCellView : MonoBehaviour
{
    [SerializeField] private UILabel _ranksLabel = null;

    [Header("Backgrounds")]
    [SerializeField] private List<GameObject> _lightBackgroundsGo = null;
    [SerializeField] private List<GameObject> _darkBackgroundsGo = null;
    [SerializeField] private GameObject _playerHighlightGo = null;

    [Header("Rewards")]
    [SerializeField] private UIRewardScroller _rewardScroller = null;

    private int _currentRewardIndex;
    private bool _currentAnchorIsA = true;

    public void Initialize(MultiplayerEventRewardData multiplayerReward, bool dark, bool isHighlighted)
    {
        // A MaxPercentRanking of 10 shows as "10%".
        _ranksLabel.text = multiplayerReward.MaxPercentRanking + "%";
        _rewardScroller.gameObject.SetActive(true);
        _rewardScroller.Initialize(multiplayerReward.Reward, false);
        
        // The light and dark sets are always set opposite to each other, so only one set is
        // active.
        foreach(GameObject lightBackground in _lightBackgroundsGo)
        {
            lightBackground.SetActive(!dark);
        }

        foreach(GameObject darkBackground in _darkBackgroundsGo)
        {
            darkBackground.SetActive(dark);
        }

        if(isHighlighted)
        {
            _playerHighlightGo.SetActive(true);
        }
        else
        {
            _playerHighlightGo.SetActive(false);
        }
    }
}
