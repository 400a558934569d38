/*
 * Shows whether saving is working. Start subscribes to the save service's OnGameSaved and shows
 * the "on" icon; OnDestroy unsubscribes. A successful or unneeded save shows the "on" icon again.
 * A failure starts a coroutine that, after 30 seconds, switches to the "off" icon only if the
 * device has no internet reach at that moment. OnEnable fills the last-save label each time the
 * object is shown.
 */
using Lorrorio.SabersEdge.Services;
using System;
using System.Collections;
using UnityEngine;
using ServiceLocator = Lorrorio.SabersEdge.Services.ServiceLocator;

public class UINetworkIconComponent : MonoBehaviour
{
    public GameObject OnGameObject;
    public GameObject OffGameObject;
    public UILocalize LastSaveLocLabel;
    public UILabel DateLabel;

    #region MonoBehaviour methods

    void Start()
    {        
        ServiceLocator.Get<ISaveGameService>().OnGameSaved += OnGameSaved;

        if (OnGameObject != null)
        {
            OnGameObject.SetActive(true);
            OffGameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        ServiceLocator.Get<ISaveGameService>().OnGameSaved -= OnGameSaved;
    }

    void OnEnable()
    {
        if (LastSaveLocLabel != null)
        {      
            DateTime date = ServiceLocator.Get<ISaveGameService>().LastSuccessfulSave;
            LastSaveLocLabel.key = "UI_Setting_Network_LastSave";  

            LastSaveLocLabel.Localize();
            // A 24-hour time followed by month/day/year.
            DateLabel.text = date.ToString("HH:mm MM/dd/yyyy");
        }
    }

    #endregion

    void OnGameSaved(SaveGameResult result)
    { 
        // Any other result value leaves the icons as they are.
        if (result == SaveGameResult.Success || result == SaveGameResult.SaveNotNeeded)
        {           
            if (OnGameObject != null)
            {
                OnGameObject.SetActive(true);
                OffGameObject.SetActive(false);
            }
        }      
        else if (result == SaveGameResult.Failure)
        {         
            // Show the icon after 30s of failure
            new Lorrorio.Core.Task(ShowErrorIcon(), true);
        }
    }

    IEnumerator ShowErrorIcon()
    {
        yield return new WaitForSeconds(30);

        // Unity's null check is also true for destroyed objects, so a destroyed icon is skipped;
        // if connectivity has returned, the icons are left unchanged.
        if (OffGameObject != null &&
            OnGameObject != null && 
            Application.internetReachability == NetworkReachability.NotReachable)
        {
            OffGameObject.SetActive(true);
            OnGameObject.SetActive(false);
        }
    }
}
