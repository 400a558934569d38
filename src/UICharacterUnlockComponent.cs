using System;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Popup announcing a character the player has just unlocked (registered "CharacterUnlock"):
/// its card, with a button to see the crew and one to close. OnPopupClosed is raised when it
/// closes either way.
/// </summary>
public class UICharacterUnlockComponent : MonoBehaviour, IBackButtonListener
{
    [SerializeField] private GameObject _root;
    [SerializeField] private UILabel _titleLabel;
    [SerializeField] private UICharacterCardComponent _characterCard;

    private UIWorldMapEventListener _worldMapEventListener;

    public event Action OnPopupClosed;

    /// <summary>
    /// The world map the popup belongs to; its dispatcher opens the crew.
    /// </summary>
    public void Init(UIWorldMapEventListener worldMapEventListener)
    {
        _worldMapEventListener = worldMapEventListener;
    }

    public void OpenUnlockPopup(Character character)
    {
        _titleLabel.text = string.Format(Lorrorio.Localization.Localization.GetString("UI_Character_Unlocked"), character.Name);
        if (_characterCard != null)
            _characterCard.Init(character);

        _root.SetActive(true);
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
    }

    /// <summary>
    /// Button: closes and opens the crew screen.
    /// </summary>
    public void OnShowCrewClicked()
    {
        Close();
        if (_worldMapEventListener != null && _worldMapEventListener.WorldMapEventDispatcher != null)
            _worldMapEventListener.WorldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Crew);
    }

    /// <summary>
    /// Button: closes.
    /// </summary>
    public void OnCloseClicked()
    {
        Close();
    }

    public void OnBackButton()
    {
        Close();
    }

    private void Close()
    {
        _root.SetActive(false);
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);

        if (OnPopupClosed != null)
            OnPopupClosed();
    }
}
