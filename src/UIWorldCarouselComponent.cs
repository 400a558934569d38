using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The world overview's carousel of regions (registered "WorldOverviewCarousel"): one item per
/// region, in the order of RegionDatabase.Regions, on a ring that turns to bring a region to the
/// front. It is dragged (ApplyDelta while IsDragging), stepped (MoveLeft/MoveRight) or sent to a
/// region (MoveToRegion); once released it settles on the nearest region and raises
/// IndexChangedEvent with that region's index. A region waiting to be revealed
/// (UnlockedRegionsToShow) plays its unlock animation when the carousel is sent to it.
/// </summary>
public class UIWorldCarouselComponent : MonoBehaviour
{
    /// <summary>
    /// The ring that turns; each region item sits on it, _anglePerRegion degrees apart.
    /// </summary>
    [SerializeField] private Transform _pivot;
    [SerializeField] private float _anglePerRegion = 60f;

    /// <summary>
    /// Per region, in region order: its item and the cover hiding it while it is locked.
    /// </summary>
    [SerializeField] private GameObject[] _regionItems;
    [SerializeField] private GameObject[] _lockedCovers;

    /// <summary>
    /// Marks the region the player is in.
    /// </summary>
    [SerializeField] private Transform _activeRegionBoat;

    /// <summary>
    /// Regions turned per screen width dragged; settle speed in regions per second.
    /// </summary>
    [SerializeField] private float _regionsPerScreen = 2f;
    [SerializeField] private float _settleSpeed = 4f;
    [SerializeField] private float _unlockAnimDuration = 2f;

    public event Action<int> IndexChangedEvent;
    public event Action UnlockAnimStarted;
    public event Action UnlockAnimEnded;

    private List<Region> _regions = new List<Region>();
    private float _position;
    private int _targetIndex;
    private int _index = -1;
    private bool _isDragging;
    private float _unlockAnimTimeLeft = -1f;

    /// <summary>
    /// While true the ring follows the drag; when it turns false it settles on the nearest region.
    /// </summary>
    public bool IsDragging
    {
        get { return _isDragging; }
        set
        {
            _isDragging = value;
            if (!value)
                _targetIndex = ClampIndex(Mathf.RoundToInt(_position));
        }
    }

    public void Initialize()
    {
        _regions = DataManager.Instance.RegionDatabase.Regions.ToList();
        _index = -1;
        Refresh();
        Hide();
    }

    /// <summary>
    /// Shows each region's item covered or not, as the player has unlocked it.
    /// </summary>
    public void Refresh()
    {
        for (int i = 0; i < _regions.Count; i++)
        {
            if (_lockedCovers != null && i < _lockedCovers.Length && _lockedCovers[i] != null)
                _lockedCovers[i].SetActive(!DataManager.Instance.CurrentPlayer.Progression.IsRegionUnlocked(_regions[i].Type));
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Puts the boat on the given region's item (hides it without a region).
    /// </summary>
    public void ShowActiveRegionBoat(Region region)
    {
        if (_activeRegionBoat == null)
            return;

        int index = IndexOf(region);
        bool shown = index >= 0 && _regionItems != null && index < _regionItems.Length && _regionItems[index] != null;
        _activeRegionBoat.gameObject.SetActive(shown);
        if (shown)
            _activeRegionBoat.position = _regionItems[index].transform.position;
    }

    /// <summary>
    /// Turns to the region; one waiting to be revealed plays its unlock animation on arrival.
    /// </summary>
    public void MoveToRegion(Region region)
    {
        int index = IndexOf(region);
        if (index < 0)
            return;

        _targetIndex = index;

        var toShow = DataManager.Instance.CurrentPlayer.Progression.UnlockedRegionsToShow;
        if (toShow.Any() && toShow.First() == region.Type)
            StartUnlockAnim();
    }

    public void MoveLeft()
    {
        _targetIndex = ClampIndex(_targetIndex - 1);
    }

    public void MoveRight()
    {
        _targetIndex = ClampIndex(_targetIndex + 1);
    }

    /// <summary>
    /// A horizontal drag, as a fraction of the screen width: dragging right turns to the regions
    /// on the left.
    /// </summary>
    public void ApplyDelta(float screenFraction)
    {
        if (_unlockAnimTimeLeft >= 0f)
            return;

        _position = Mathf.Clamp(_position - screenFraction * _regionsPerScreen, 0f, Mathf.Max(0, _regions.Count - 1));
        _targetIndex = ClampIndex(Mathf.RoundToInt(_position));
    }

    private void Update()
    {
        if (!_isDragging)
        {
            float step = _settleSpeed * Time.deltaTime;
            _position = Mathf.Abs(_targetIndex - _position) <= step ? _targetIndex : _position + (_targetIndex > _position ? step : -step);
        }

        if (_pivot != null)
            _pivot.localRotation = Quaternion.Euler(0f, -_position * _anglePerRegion, 0f);

        int index = ClampIndex(Mathf.RoundToInt(_position));
        if (index != _index && _regions.Count > 0)
        {
            _index = index;
            if (IndexChangedEvent != null)
                IndexChangedEvent(_index);
        }

        if (_unlockAnimTimeLeft >= 0f)
        {
            _unlockAnimTimeLeft -= Time.deltaTime;
            if (_unlockAnimTimeLeft < 0f)
                EndUnlockAnim();
        }
    }

    private void StartUnlockAnim()
    {
        _unlockAnimTimeLeft = _unlockAnimDuration;
        if (UnlockAnimStarted != null)
            UnlockAnimStarted();
    }

    /// <summary>
    /// The revealed region leaves the queue (so it now reads as unlocked) and its cover goes.
    /// </summary>
    private void EndUnlockAnim()
    {
        _unlockAnimTimeLeft = -1f;
        DataManager.Instance.CurrentPlayer.Progression.UnlockedRegionsToShowRemoveFirst();
        Refresh();

        // The region shown is now unlocked: listeners read it again.
        if (IndexChangedEvent != null && _index >= 0)
            IndexChangedEvent(_index);

        if (UnlockAnimEnded != null)
            UnlockAnimEnded();
    }

    private int IndexOf(Region region)
    {
        return region == null ? -1 : _regions.FindIndex(r => r.Type == region.Type);
    }

    private int ClampIndex(int index)
    {
        return Mathf.Clamp(index, 0, Mathf.Max(0, _regions.Count - 1));
    }
}
