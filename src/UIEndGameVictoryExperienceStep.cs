/*
 * Victory experience stage. It places one cameo per character on the anchor set that matches the
 * team size and runs the XP animations. The cameos call back into this class: level-up requests
 * are queued and Update plays them one at a time, and each cameo reports when it is done. Once
 * every alive cameo has reported, Update starts the currency display, and its completion sets
 * Done. InitExperienceValues must be called before Execute.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

[Serializable]
public class UIEndGameVictoryExperienceStep : UIEndGameStep
{
    private List<UIEndGameVictoryComponent.VictoryCharacterInfos> _charactersInfos;
    private RewardItem _reward;
    private Currency _bonusCurrency;
    private int _rating;
    private bool _cameoLeveling;
    private readonly List<UIEndGameVictoryCameoComponent> _aliveCameoComponents = new List<UIEndGameVictoryCameoComponent>();
    private readonly List<UIEndGameVictoryCameoComponent> _levelUpQueue = new List<UIEndGameVictoryCameoComponent>();
    private bool _inCurrencyStep;
    private int _cameoDoneCount;
    
    [Header("Characters")]
    [SerializeField]
    private Transform _oneCameoAnchor;
    [SerializeField]
    private Transform _twoCameoAnchors;
    [SerializeField]
    private Transform _threeCameoAnchors;
    [SerializeField]
    private Transform _fourCameoAnchors;
    [SerializeField]
    private GameObject _aliveCameoPrefab;
    [SerializeField]
    private GameObject _deadCameoPrefab;

    [Header("Rewards")]
    [SerializeField]
    private UIEndGameCurrencyDisplay _currencyDisplay;

    public void InitExperienceValues(List<UIEndGameVictoryComponent.VictoryCharacterInfos> charactersInfos, RewardItem reward, Currency bonusCurrency)
    {
        _charactersInfos = charactersInfos;
        _reward = reward;
        _bonusCurrency = bonusCurrency;
    }

    public override void Execute()
    {
        Init();
        StartXpAnims();
    }

    private void Init()
    {
        Transform cameoAnchor = null;
        switch (_charactersInfos.Count)
        {
            case 1:
                cameoAnchor = _oneCameoAnchor;
                break;
            case 2:
                cameoAnchor = _twoCameoAnchors;
                break;
            case 3:
                cameoAnchor = _threeCameoAnchors;
                break;
            case 4:
                cameoAnchor = _fourCameoAnchors;
                break;
        }

        // True only when no character is alive, which includes an empty list.
        bool isTeamDead = !_charactersInfos.Exists(c => !c.Character.IsDead);

        for (int i = 0; i < _charactersInfos.Count; i++)
        {
            // Each anchor set is expected to have children named "1" to "n". For counts outside 1
            // to 4, cameoAnchor stays null.
            Transform cameoTransform = cameoAnchor.FindChild((i + 1).ToString());

            GameObject cameo;
            // Dead cameos are used only for crew members of a fully dead team; every other
            // character gets an alive cameo and runs an XP animation.
            if (isTeamDead && _charactersInfos[i].IsCrewMember)
            {
                cameo = UnityEngine.Object.Instantiate(_deadCameoPrefab) as GameObject;
                UIEndGameDefeatCameoComponent defeatCameo = cameo.GetComponent<UIEndGameDefeatCameoComponent>();
                defeatCameo.Init(_charactersInfos[i].Character);
            }
            else
            {
                cameo = UnityEngine.Object.Instantiate(_aliveCameoPrefab) as GameObject;
                var victoryCameo = cameo.GetComponent<UIEndGameVictoryCameoComponent>();
                // Only alive cameos are tracked, so dead cameos play no part in the done count or
                // the level-up queue.
                _aliveCameoComponents.Add(victoryCameo);
                victoryCameo.Init(_charactersInfos[i], this);
            }

            cameo.transform.ReParent(cameoTransform);
        }

        // Clean comes first because the display appends to its lists on Init.
        _currencyDisplay.Clean();
        _currencyDisplay.Init(_reward, _bonusCurrency);
    }

    public void StartXpAnims()
    {
        foreach (var cameo in _aliveCameoComponents)
        {
            cameo.StartAnim();
        }
    }

    public override void SkipToEnd()
    {
        LeanTween.cancel(_gameObject);

        foreach (var cameo in _aliveCameoComponents)
        {
            cameo.SkipToEnd();
        }

        _currencyDisplay.SkipToEnd();

        // Done is set directly here, without waiting for the currency callback.
        Stop();
        Finish();
    }

    public override void Update()
    {
        // _cameoLeveling lets only one level-up play at a time; CameoLevelUpDone clears it so the
        // next queued cameo can start.
        if (!_cameoLeveling && _levelUpQueue.Count > 0)
        {
            _cameoLeveling = true;
            _levelUpQueue[0].LevelUp();
            _levelUpQueue.RemoveAt(0);
        }

        // With no alive cameos, 0 >= 0 holds and the currency step starts on the first Update.
        // _inCurrencyStep makes sure it starts only once.
        if (!_inCurrencyStep && _cameoDoneCount >= _aliveCameoComponents.Count)
        {
            _inCurrencyStep = true;
            CurrencyStep();
        }
    }

    public void CameoDone()
    {
        // Reports are not matched to cameos, so a cameo that reports twice is counted twice.
        _cameoDoneCount++;
    }

    public void CameoLevelUpDone()
    {
        _cameoLeveling = false;
    }

    public void CameoLevelUp(UIEndGameVictoryCameoComponent cameo)
    {
        _levelUpQueue.Add(cameo);
    }

    private void CurrencyStep()
    {
        _currencyDisplay.PlayCurrencyAnim(Finish);
    }

    private void Finish()
    {
        _done = true;
    }
}
