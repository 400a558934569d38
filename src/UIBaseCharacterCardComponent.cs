/*
 * Shows a character's portrait, level and a fixed background, opens a character tooltip while a
 * tooltip gesture is held, and passes taps to the overridable OnCardClicked. OnPress arms the
 * click flag and a tooltip press clears it, so a tap that became a tooltip is not also taken as a
 * click. Start looks up the UI camera and the tooltip and sets the layer; tooltip calls that come
 * before Start find no tooltip and do nothing.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UIBaseCharacterCardComponent : MonoBehaviour, ITooltipable
{
    public UISprite Background;
    public UILabel LevelLabel;
    public UISprite CharacterIcon;

    protected Character _character;

    protected bool _isClickEnabled;
    protected Camera _uiCamera;

    private UICharacterTooltipComponent _characterTooltip;

    bool ITooltipable.IsSticky
    {
        get { return false; }
    }

    public Character Character
    {
        get { return _character; }
    }

    private void Start()
    {
        _uiCamera = GameObject.FindGameObjectWithTag("UI_Camera").camera;

        gameObject.layer = LayerMask.NameToLayer("Tooltipable");

        _characterTooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
    }

    public virtual void SetCharacter(Character character)
    {
        _character = character;
        // The character is read right away, so it must not be null.
        CharacterIcon.spriteName = character.Skin.CameoPortrait;
        string spriteName = "Tex_Gui_WeaponCard_Bg_Common";
        Background.spriteName = spriteName;
        LevelLabel.text = character.Level.ToString();
    }

    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
    {
        if (_characterTooltip == null)
        {
            return;
        }

        if (tooltipInfo.Pressed)
        {
            // Clearing the flag here makes the OnClick that follows the release of this same press
            // do nothing.
            DisableCurrentClick();
            _characterTooltip.Open(_character, tooltipInfo.Position, false);
        }
        else
        {
            _characterTooltip.Close();
        }
    }

    private void DisableCurrentClick()
    {
        _isClickEnabled = false;
    }

    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
    {
        if (_characterTooltip != null)
        {
            TooltipHelper.SetScale(_characterTooltip.Root, tooltipInfo);
        }
    }

    public void OnClick()
    {
        if (_isClickEnabled)
        {
            OnCardClicked();
        }
    }

    public virtual void OnPress(bool pressed)
    {
        if (pressed)
        {
            // Only a press sets the flag; a release leaves it alone, so the decision is left to
            // OnClick and the tooltip gesture.
            _isClickEnabled = true;
        }
    }

    public virtual void OnCardClicked() { }
}
