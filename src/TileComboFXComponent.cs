/*
 * Drives a pooled combo burst made of five particle systems. Each time the pool hands it out, it
 * hides and clears the systems, stops tasks left from an earlier use, plays a combo sound, and
 * after a delay places, colors and shows the burst. A final task waits out the longest particle
 * system and returns the object to the pool. The delay gives the spawning code time to set the row
 * height, side and tile type before they are read.
 */
using System.Collections;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;
using Color = UnityEngine.Color;

public class TileComboFXComponent : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Chooses the combo sound clip, Tile_Combo_NN.
    /// </summary>
    [SerializeField]
    private int _comboLevel;

    /// <summary>
    /// Moved vertically to the row height before the burst shows.
    /// </summary>
    [SerializeField]
    private Transform _pivot;

    private Task _spawnDelayTask = null;
    private Task _clearFXTask = null;

    private float _rowHeight = 0;

    private bool _comboLeft;

    public float RowHeight
    {
        get { return _rowHeight; }
        set { _rowHeight = value; }
    }

    public bool ComboLeft {
        get {
            return _comboLeft;
        }
        set {
            _comboLeft = value;
        }
    }

    private ParticleSystem _particleSystem;
    private ParticleSystem _particleSystemSub01;
    private ParticleSystem _particleSystemSub02;
    private ParticleSystem _particleSystemSub03;
    private ParticleSystem _particleSystemSub04;

    private TileType _tileType;
    private int _comboFaces;

    public TileType TileType
    {
        get { return _tileType; }
        set { _tileType = value; }
    }
    public int ComboFaces
    {
        get { return _comboFaces; }
        set { _comboFaces = value; }
    }

    #endregion

    /// <summary>
    /// Needs at least five particle systems in the hierarchy; index 0 is the one hidden and shown,
    /// the others only get cleared, colored and timed.
    /// </summary>
    private void Awake()
    {
        var pSystems = GetComponentsInChildren<ParticleSystem>();
        _particleSystem = pSystems[0];
        _particleSystemSub01 = pSystems[1];
        _particleSystemSub02 = pSystems[2];
        _particleSystemSub03 = pSystems[3];
        _particleSystemSub04 = pSystems[4];

        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
    }

    private void OnSpawned()
    {
        _particleSystem.gameObject.SetActive(false);

        _particleSystem.Clear();
        _particleSystemSub01.Clear();
        _particleSystemSub02.Clear();
        _particleSystemSub03.Clear();
        _particleSystemSub04.Clear();

        // A clear task still running means this instance is being reused early, so the systems'
        // time is rewound too.
        if (_clearFXTask != null) {
            _clearFXTask.Stop();
            _clearFXTask = null;
            ResetTime();
        }

        if (_spawnDelayTask != null)
        {
            _spawnDelayTask.Stop();
            _spawnDelayTask = null;
        }

        // Restarted on every spawn so settings from the previous use are never applied late.
        _spawnDelayTask = new Task(DelaySpawnSetup(), true);
    }
    private void OnDespawned()
    {
        ResetTime();
    }

    private IEnumerator DelaySpawnSetup()
    {
        var sfxEvent = new SFXEvent (SFXEventType.SFXNormalSound, "Tile_Combo", null, 0.65f, null, 0, "Tile_Combo_" + _comboLevel.ToString("00"));
        sfxEvent.SendSFXEvent();
        
        // Properties set right after Spawn are read only after this wait.
        yield return new WaitForSeconds (0.25f);
        
        _pivot.localPosition = new Vector3 (0, _rowHeight, 0);
        
        // Left combos sit at x -4 unrotated; right combos sit at x +4 turned 180 degrees about Y
        // so the burst faces the other way.
        _particleSystem.transform.localPosition = new Vector3 ((_comboLeft?-1:1) * 4, 0, 0);
        _particleSystem.transform.localEulerAngles = new Vector3 (0, (_comboLeft?0:180), 0);
        
        if (_tileType != null) {
            _particleSystem.startColor = _tileType.ConnectionColor;
            _particleSystemSub01.startColor = _tileType.ConnectionColor;
            _particleSystemSub02.startColor = _tileType.ConnectionColor;
            _particleSystemSub03.startColor = _tileType.ConnectionColor;
            _particleSystemSub04.startColor = _tileType.ConnectionColor;
        } else {
            // Without a tile type the burst shows magenta.
            _particleSystem.startColor = Color.magenta;
            _particleSystemSub01.startColor = Color.magenta;
            _particleSystemSub02.startColor = Color.magenta;
            _particleSystemSub03.startColor = Color.magenta;
            _particleSystemSub04.startColor = Color.magenta;
        }

        // One frame passes after coloring before the burst is shown.
        yield return null;
        
        _particleSystem.gameObject.SetActive(true);
        
        _clearFXTask = new Task (ClearFX (), true);
    }

    private void ResetTime() {
        _particleSystem.time = 0;
        _particleSystemSub01.time = 0;
        _particleSystemSub02.time = 0;
        _particleSystemSub03.time = 0;
        _particleSystemSub04.time = 0;
    }

    private IEnumerator ClearFX()
    {
        // Waits for the longest duration plus start delay among the five systems. Example: 1.0 +
        // 0.2 and 1.5 + 0 give 1.5 seconds before despawning.
        float maxtime = Mathf.Max( _particleSystem.duration + _particleSystem.startDelay,
                                   _particleSystemSub01.duration + _particleSystemSub01.startDelay,
                                   _particleSystemSub02.duration + _particleSystemSub02.startDelay,
                                   _particleSystemSub03.duration + _particleSystemSub03.startDelay,
                                   _particleSystemSub04.duration + _particleSystemSub04.startDelay
                                 );
        yield return new WaitForSeconds (maxtime);
        PoolManager.Pools[Pools.VFXGrid].Despawn (transform);
    }
}
