/*
 * Drives a character's floating HUD: the health and defense bars, speed gauge, faction flag, buff
 * icons and health separators. Init must run first, because it stores the character and cameras
 * that UpdateSeparators, OnHealthChange and Update read; Show then enables the panel.
 * OnHealthChange and UpdateSpeed animate bar values with LeanTween at a rate set by
 * _progressBarSpeed. Each frame, Update projects the anchor from the game-UI camera into UI-root
 * coordinates and hides the HUD while the anchor is behind that camera. Buff icons are spawned
 * from and despawned back to the in-game UI pool.
 */
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class UICharacterHUDComponent : MonoBehaviour
{
    [SerializeField]
    private UISprite _healthBar;

    [SerializeField]
    private UISprite _defenseBar;

    [SerializeField]
    private UIProgressBar _speedProgress;

    [SerializeField]
    private UISprite _flagIcon;

    [SerializeField]
    private UIPanel _panel;

    [SerializeField]
    public GameObject _speedFullFX;

    [SerializeField]
    private Transform _anchorsRoot;

    [SerializeField]
    private GameObject _separatorGO;

    [SerializeField]
    private GameObject _separatorRoot;

    private float _separatorHeight;

    private Camera _uiCamera;
    private Camera _gameUICamera;
    private int _uiRootHeight;
    private List<UIBuffIconComponent> _currentBuffs = new List<UIBuffIconComponent>();

    [SerializeField]
    private CharacterTooltipable _characterTooltipable;

    [SerializeField]
    private float _progressBarSpeed = 2.0f;
    private List<GameObject> _separators = new List<GameObject>();

    private float _fromHealth;
    private float _toHealth;
    private float _fromDefense;
    private float _toDefense;
    private float _fromSpeed;
    private float _toSpeed;

    private CharacterComponent _characterComponent;
    private Transform _positionAnchor;
    private float _barWidth;
    private Vector3 _defenseBarOriginalPosition;
    private bool _enabledOnce;

    void Awake()
    {
        _speedFullFX.gameObject.SetActive(false);
        // This is the full bar width in UI units, captured before any scaling. It converts 0..1
        // fractions into positions for the defense bar and the separators.
        _barWidth = _healthBar.width;
        _defenseBarOriginalPosition = _defenseBar.transform.localPosition;
        // The template's y position is reused for every separator spawned later.
        _separatorHeight = _separatorGO.transform.localPosition.y;
    }

    public void Init(CharacterComponent characterComponent, Transform positionAnchor)
    {
        _characterComponent = characterComponent;
        _positionAnchor = positionAnchor;

        _healthBar.transform.localScale = new Vector3(1f, 1f, 1f);
        // Health starts full and defense starts at zero width, so the first OnHealthChange tweens
        // from these values.
        _defenseBar.transform.localScale = new Vector3(0f, 1f, 1f);
        _flagIcon.spriteName = characterComponent.Character.Profile.Faction.SmallIconName;

        // The panel stays hidden until Show; Update also keeps it hidden until _enabledOnce is
        // set.
        _panel.enabled = false;
        UpdateSeparators();

        _uiCamera = RegisterComponent.GetComponent<Camera>("UICamera");
        _gameUICamera = RegisterComponent.GetComponent<Camera>("GameUICamera");
        _uiRootHeight = RegisterComponent.GetComponent<UIRoot>("UI").manualHeight;
        _characterTooltipable.Init(characterComponent);
    }

    public void Show()
    {
        _panel.enabled = true;
        _enabledOnce = true;
        _characterTooltipable.Init(_characterComponent);
    }

    public void OnBuffChange(List<Buff> buffs)
    {
        int buffCount = buffs.Count;
        // The anchor layout is chosen by buff count: two buffs use "Anchor2" with children
        // "BuffIcon1" and "BuffIcon2".
        Transform anchorParent = _anchorsRoot.FindChild("Anchor" + buffCount);
        foreach (var icon in _currentBuffs)
        {
            // Previous icons are despawned first so the displayed icons match the latest list;
            // with zero buffs, none are spawned again.
            PoolManager.Pools[Pools.InGameUI].Despawn(icon.transform);
        }
        _currentBuffs.Clear();
        for (int i = 0; i < buffCount; i++)
        {
            Transform buffIconParent = anchorParent.FindChild("BuffIcon" + (i + 1));
            var iconGO = PoolManager.Pools[Pools.InGameUI].Spawn("Prefab_StunInGame").GetComponent<UIBuffIconComponent>();
            iconGO.Show(buffs[i].BuffInfo);
            iconGO.transform.ReParent(buffIconParent);
            _currentBuffs.Add(iconGO);
        }
    }

    private void UpdateSeparators()
    {
        var separatorValue = DataManager.Instance.GameConfiguration.UIConfiguration.HealthSeparatorValue;
        // The scale uses the larger of MaxHealth and current health plus defence, so a total above
        // max still fits on the bar.
        var lifeMax = Mathf.Max(_characterComponent.Character.Health + _characterComponent.Character.Defence, _characterComponent.Character.MaxHealth);
        // For example, a separator value of 100 and lifeMax of 350 give a distance of 0.2857 and a
        // count of 3 (integer division). That places separators at about 0.29, 0.57 and 0.86 of
        // the bar width.
        var separatorDistance = (float)separatorValue / lifeMax;
        var separatorCount = lifeMax / separatorValue;
        for (int i = 0; i < separatorCount; i++)
        {
            GameObject separator;
            // Separators created earlier are reused, and new ones are instantiated only when more
            // are needed.
            if (_separators.Count > i)
            {
                separator = _separators[i];
            }
            else
            {
                separator = Instantiate(_separatorGO) as GameObject;
                separator.ReParent(_separatorRoot);
                _separators.Add(separator);
            }
            separator.SetActive(true);
            separator.transform.localPosition = new Vector3(separatorDistance * (i + 1) * _barWidth, _separatorHeight, 0f);
        }

        // Surplus separators are hidden rather than destroyed, so they can be reused when the
        // count grows.
        for (int i = separatorCount; i < _separators.Count; i++)
        {
            _separators[i].SetActive(false);
        }
    }

    public void OnHealthChange()
    {
        // This cancels every tween on this GameObject, including a running speed animation.
        LeanTween.cancel(gameObject);

        // Starting from the currently displayed scale lets an interrupted tween continue from
        // where it stopped.
        _fromHealth = _healthBar.transform.localScale.x;
        _fromDefense = _defenseBar.transform.localScale.x;

        _toHealth = (_characterComponent.Character.MaxHealth == 0) ? 0 : ((float)_characterComponent.Character.Health / (float)_characterComponent.Character.MaxHealth);
        // The defense fraction is divided by MaxHealth, while MaxDefence is checked only for the
        // zero case.
        _toDefense = (_characterComponent.Character.MaxDefence == 0) ? 0 : ((float)_characterComponent.Character.Defence / (float)_characterComponent.Character.MaxHealth);

        UpdateSeparators();

        float total = _characterComponent.Character.Health + _characterComponent.Character.Defence;
        // Example: with MaxHealth 100, Health 80 and Defence 40, the total is 120 and the factor
        // is 0.833. Health drops from 0.8 to 0.667 and defense from 0.4 to 0.333, so the two
        // together fill the bar.
        if (total > _characterComponent.Character.MaxHealth)
        {
            var factor = _characterComponent.Character.MaxHealth / total;
            _toHealth *= factor;
            _toDefense *= factor;
        }

        // Duration grows with the size of the change: at speed 2, going from 1.0 to 0.5 takes 0.25
        // s, and no change means zero duration.
        LeanTween.value(gameObject, UpdateHealthBar, _fromHealth, _toHealth, Mathf.Abs(_fromHealth - _toHealth) * (1f / _progressBarSpeed))
            .setEase(LeanTweenType.linear);
        LeanTween.value(gameObject, UpdateDefenseBar, _fromDefense, _toDefense, Mathf.Abs(_fromDefense - _toDefense) * (1f / _progressBarSpeed))
            .setEase(LeanTweenType.linear);
    }

    private void UpdateHealthBar(float v)
    {
        _healthBar.transform.localScale = new Vector3(v, 1f, 1f);
        // The defense bar follows the health bar's right edge; at v 0.6 with a bar width of 200,
        // it shifts by 120 units.
        _defenseBar.transform.localPosition = _defenseBarOriginalPosition + new Vector3(v, 0f, 0f) * _barWidth;
    }

    private void UpdateDefenseBar(float v)
    {
        _defenseBar.transform.localScale = new Vector3(v, 1f, 1f);
    }

    void Update()
    {
        if (_uiCamera != null && _positionAnchor != null)
        {
            // A positive dot product means the anchor lies in front of the game-UI camera;
            // otherwise the HUD is hidden.
            if (Vector3.Dot(_gameUICamera.transform.forward, _positionAnchor.position - _gameUICamera.transform.position) > 0f && _enabledOnce)
            {
                _panel.enabled = true;
                _anchorsRoot.gameObject.SetActive(true);
            }
            else
            {
                _panel.enabled = false;
                _anchorsRoot.gameObject.SetActive(false);
            }
            // The UI-root width comes from its fixed height times the camera aspect; for example,
            // a height of 720 at 16:9 gives 1280.
            var width = (int)(_uiCamera.aspect * _uiRootHeight);
            var coord = _gameUICamera.WorldToScreenPoint(_positionAnchor.position);
            coord = _uiCamera.ScreenToViewportPoint(coord);
            // This converts viewport 0..1 into centre-origin UI units; for example, viewport x
            // 0.75 with width 1280 becomes 320.
            coord = new Vector3(coord.x * width - (width / 2.0f), coord.y * _uiRootHeight - (_uiRootHeight / 2.0f), 0f);
            transform.localPosition = coord;
        }
    }

    public void UpdateSpeed(bool animated)
    {
        // The effect is refreshed both here and when an animated tween completes.
        UpdateSpeedFullEffect();

        int speedMax = DataManager.Instance.GameConfiguration.CharacterConfiguration.CharacterSpeedMax;

        _fromSpeed = _speedProgress.value;
        // The speed is a fraction of the configured maximum; for example, a speed of 30 with a
        // maximum of 60 gives 0.5.
        _toSpeed = (float) _characterComponent.Character.CurrentSpeed / speedMax;

        if (animated)
        {
            LeanTween.value(gameObject, UpdateSpeedBar, _fromSpeed, _toSpeed, Mathf.Abs(_fromSpeed - _toSpeed) * (1f / _progressBarSpeed))
                .setEase(LeanTweenType.easeOutCirc)
                .setOnComplete(OnUpdateSpeedCompleted);
        }
        else
        {
            _speedProgress.value = _toSpeed;
        }
    }

    private void OnUpdateSpeedCompleted()
    {
        UpdateSpeedFullEffect();
    }

    private void UpdateSpeedFullEffect()
    {
        GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        CharacterComponent currentCharacter = gameplayManager.StageManager.PlayerManager.CurrentCharacter;
        // The full-speed effect shows only on the HUD of the current character; with no current
        // character it is left unchanged.
        if (currentCharacter != null && _speedFullFX != null)
        {
            _speedFullFX.gameObject.SetActive(_characterComponent.Character == currentCharacter.Character);
        }
    }

    private void UpdateSpeedBar(float v)
    {
        _speedProgress.value = v;
    }
}
