/*
 * Fills one opponent row in the fight list: cameos of the opponent's characters, their summed
 * power, rank, reputation, name, and a Go button whose look depends on whether the event has a
 * battle cost. Initialize returns the cameo views to the WorldUI pool each time it runs, so a
 * pooled row can be refilled for another opponent. Clicks reach the owner through OnButtonClicked,
 * which starts as an empty delegate so it can be invoked before anyone subscribes.
 */
using System;
using System.Collections.Generic;
using Lorrorio;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;

public class UIMultiplayerFightCellView : MonoBehaviour
{
    [SerializeField] private UILabel _buttonGoLabel;
    [SerializeField] private UILabel _positionLabel;
    [SerializeField] private UILabel _powerLabel;
    [SerializeField] private UILabel _levelLabel;
    [SerializeField] private UILabel _nameLabel;
    [SerializeField] private GameObject _lightBackgroundGO;
    [SerializeField] private GameObject _darkBackgroundGO;
    [SerializeField] private UIButton _buttonGo;
    [SerializeField] private GameObject _buttonGoBgBlue;
    [SerializeField] private GameObject _buttonGoBgGrey;

    [Header("Cameos")]
    [SerializeField] private UIMultiplayerCameoView _cameoViewPrefab;
    [SerializeField] private List<Transform> _cameoAnchors;

    private MatchmakingOpponent _opponent;
    private List<UIMultiplayerCameoView> _cameoViews = new List<UIMultiplayerCameoView>();
    public Action<MatchmakingOpponent> OnButtonClicked = (a) => { };

    public void Initialize(MultiplayerEvent mpEvent, MatchmakingOpponent opponent, bool dark)
    {
        var pool = PoolManager.Pools[Pools.WorldUI].transform;
        foreach (var cell in _cameoViews)
        {
            cell.transform.ReParent(pool);
            PoolManager.Pools[Pools.WorldUI].Despawn(cell.transform);
        }
        _cameoViews.Clear();

        _opponent = opponent;
        //Generate Cameos
        var count = opponent.Characters.Count;
        // Cameos are right-aligned among four anchors: with 3 characters the offset is 1 and
        // anchors 1 to 3 are used. The count must not exceed 4, or the anchor index goes negative.
        var cameoOffset = 4 - count;
        for (var i = 0; i < count; i++)
        {
            var cameoView = PoolManager.Pools[Pools.WorldUI].Spawn(_cameoViewPrefab.transform).GetComponent<UIMultiplayerCameoView>();
            cameoView.Init(_opponent.Characters[i]);
            cameoView.transform.ReParent(_cameoAnchors[i + cameoOffset]);
            _cameoViews.Add(cameoView);
        }

        var combatPower = 0;

        foreach (var character in opponent.Characters)
        {
            // Power is the sum of TotalPOW over each character loaded from the opponent's data.
            var c = Character.Load(character, null);
            combatPower += c.TotalPOW;
        }

        // With no battle cost, the button shows the remaining time with days folded into hours (1
        // day 2 hours 5 minutes reads 26:05) and is grey and disabled; otherwise it is blue and
        // labelled Go.
        if (mpEvent.BattleCost == null)
        {
            var timespan = mpEvent.EventEndDate.Subtract(TimeTracker.Instance.ServerTime);
            _buttonGoLabel.text = string.Format("{0:00}:{1:00}", timespan.Hours + timespan.Days * 24, timespan.Minutes);
            _buttonGo.enabled = false;
            _buttonGo.tweenTarget = _buttonGoBgGrey;
            _buttonGoBgGrey.SetActive(true);
            _buttonGoBgBlue.SetActive(false);
        }
        else
        {
            _buttonGoLabel.text = Localization.GetString("btn_go");
            _buttonGo.enabled = true;
            _buttonGo.tweenTarget = _buttonGoBgBlue;
            _buttonGoBgGrey.SetActive(false);
            _buttonGoBgBlue.SetActive(true);
        }

        // LeaderboardRank is zero-based, so rank 0 is shown as position 1.
        _positionLabel.text = string.Format(Localization.GetString("UI_Multiplayer_Position"), opponent.LeaderboardRank + 1);
        _powerLabel.text = string.Format(Localization.GetString("UI_Multiplayer_Power_Abbr"), combatPower);
        _levelLabel.text = opponent.ReputationRank.ToString();
        _nameLabel.text = _opponent.Name;
        _lightBackgroundGO.SetActive(!dark);
        _darkBackgroundGO.SetActive(dark);
    }

    public void OnFightButtonClicked()
    {
        OnButtonClicked.Invoke(_opponent);
    }

    /// <summary>
    /// Sets isEnabled, which is separate from the enabled flag that Initialize sets from the battle
    /// cost.
    /// </summary>
    public void EnableButton(bool enable)
    {
        _buttonGo.isEnabled = enable;
    }
}
