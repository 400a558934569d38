/*
 * Shows or hides the credits panel and its done button together, with IsOpened tracking the state;
 * Start hides the panel.
 */
using UnityEngine;

public class UICreditsScreenComponent : MonoBehaviour
{
    public GameObject CreditsRoot;
    public GameObject DoneButton;

    public bool IsOpened;

    private void Start()
    {
        CreditsRoot.SetActive(false);
    }

    public void OnCreditsOpen()
    {
        IsOpened = true;
        CreditsRoot.SetActive(true);
        DoneButton.SetActive(true);
    }

    public void OnCreditsClose()
    {
        IsOpened = false;
        CreditsRoot.SetActive(false);
        DoneButton.SetActive(false);
    }
}
