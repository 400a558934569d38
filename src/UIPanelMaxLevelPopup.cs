/*
 * Shows a popup while saga-map gestures are off. On continue, it reactivates the map buttons and
 * quest pointer when they are registered, re-enables gestures and hides itself.
 */
using UnityEngine;
using Lorrorio.SabersEdge.WorldMap;

public class UIPanelMaxLevelPopup : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        gameObject.SetActive(false);
    }

    public void Open()
    {
        WorldUtils.ToggleSagaMapGestures(false);
        gameObject.SetActive(true);
    }

    public void OnContinueClick()
    {
        Hide();
    }

    private void Hide()
    {
        GameObject uiMenu = RegisterComponent.GetGameObject("UI_MapButtons");
        GameObject quest = RegisterComponent.GetGameObject("QuestPointer_Root");

        if (uiMenu != null)
            uiMenu.SetActive(true);

        if (quest != null)
            quest.SetActive(true);

        // Gestures are re-enabled here, which pairs with the disable in Open.
        WorldUtils.ToggleSagaMapGestures(true);
        gameObject.SetActive(false);
    }
}
