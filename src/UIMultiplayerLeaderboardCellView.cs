/*
 * Fills one leaderboard row from a LeaderboardRow and a position worked out by the caller. It
 * switches every light or dark background and shows at most one of two highlights.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UIMultiplayerLeaderboardCellView : MonoBehaviour
{
    [SerializeField] private UILabel _rankLabel;
    [SerializeField] private UILabel _levelLabel;
    [SerializeField] private UILabel _nameLabel;
    [SerializeField] private UILabel _scoreLabel;

    [SerializeField] private GameObject _firstHighlightGo;
    [SerializeField] private GameObject _playerHighlightGo;


    [Header("Backgrounds")]
    [SerializeField] private List<GameObject> _lightBackgroundsGo;
    [SerializeField] private List<GameObject> _darkBackgroundsGo;

    public void Initialize(LeaderboardRow row, int position, bool dark)
    {
        _rankLabel.text = position.ToString();
        _levelLabel.text = row.ReputationRank.ToString();
        _scoreLabel.text = row.Score.ToString();
        _nameLabel.text = row.Name;
        foreach (var background in _lightBackgroundsGo)
        {
            background.SetActive(!dark);
        }
        foreach (var background in _darkBackgroundsGo)
        {
            background.SetActive(dark);
        }
        _playerHighlightGo.SetActive(row.IsSelf);
        // The player's own highlight takes precedence: position 1 gets the first-place highlight
        // only when that row is not the player's.
        _firstHighlightGo.SetActive(!row.IsSelf && position == 1);
    }
}
