/*
 * Clears the event database, requests time-limited events from the event controller's service, and
 * waits until a successful reply has been handed to the controller. On failure it shows a game
 * services error popup whose retry action requests the events again. The step finishes only after
 * a success.
 */
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.TimeLimitedEvents;
using UnityEngine;

public class RetreiveEventsBootStep : BaseBootStep
{
    /// <summary>
    /// Set only on a successful response; failures leave it false, so Run keeps waiting.
    /// </summary>
    bool _done;
    TimeLimitedEventController _eventController;
    public override IEnumerator Run()
    {
        // Clearing first means events received on this run do not mix with ones kept from a
        // previous run.
        DataManager.Instance.EventDatabase.ClearEvents();
        
        _eventController = Object.FindObjectOfType<TimeLimitedEventController>();
        
        RetrieveEvents();
        while(!_done)
        {
            yield return null;
        }
    }

    void RetrieveEvents()
    {
        ((ITimeLimitedEventController)_eventController).EventService.GetEvents(OnEventsReceived);
    }

    private void OnEventsReceived(EventServiceResult result, Events eventGroups)
    {
        if(result ==  EventServiceResult.Success)
        {
            _eventController.OnEventsReceived(result, eventGroups);
            _done = true;
        }
        else
        {
            ShowGameServicesError();
        }
    }

    void ShowGameServicesError()
    {
        // The callback passed here repeats the request, so the loop in Run can still end once a
        // later attempt succeeds.
        ConnectionPopupHandler.ShowGameServicesError(()=>
        {
            RetrieveEvents();
        },ConnectionPopupHandler.EventsErrorCode, false);
    }
}
