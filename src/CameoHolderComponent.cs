using UnityEngine;

/// <summary>
/// The fight's cameo cards (registered "CameoHolder"): the card of the character whose turn it
/// is, and a card on each side for the character of the grid face tilted into view (or playing a
/// combo).
/// </summary>
public class CameoHolderComponent : MonoBehaviour
{
    [SerializeField] private CameoComponent _currentCameo;
    [SerializeField] private CameoComponent _leftCameo;
    [SerializeField] private CameoComponent _rightCameo;

    /// <summary>
    /// Shows the card of the character whose turn it is, with level and power.
    /// </summary>
    public void SetCurrentCharacter(CharacterComponent character)
    {
        ShowCameo(_currentCameo, character, true, false);
    }

    /// <summary>
    /// Shows the character on the left or right side card; inCombo marks the card as playing a
    /// combo.
    /// </summary>
    public void SetSideCharacter(CharacterComponent character, bool isLeft, bool inCombo)
    {
        ShowCameo(isLeft ? _leftCameo : _rightCameo, character, false, inCombo);
    }

    public void HideAllSideCameos()
    {
        HideCameo(_leftCameo);
        HideCameo(_rightCameo);
    }

    private static void ShowCameo(CameoComponent cameo, CharacterComponent character, bool showStats, bool inCombo)
    {
        if (cameo == null)
            return;

        // A face without a character shows no card.
        if (character == null)
        {
            HideCameo(cameo);
            return;
        }

        cameo.gameObject.SetActive(true);
        cameo.SetCharacter(character, showStats);
        cameo.SetInCombo(inCombo);
    }

    private static void HideCameo(CameoComponent cameo)
    {
        if (cameo != null)
            cameo.gameObject.SetActive(false);
    }
}
