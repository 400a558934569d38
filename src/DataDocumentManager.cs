using System;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

/// <summary>
/// Tells the views that show progress against factions (the daily bounty cells) when a fight has
/// ended, so they can read their progress again.
/// </summary>
public class DataDocumentManager
{
    private static DataDocumentManager _instance;

    public static DataDocumentManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new DataDocumentManager();
            return _instance;
        }
    }

    /// <summary>
    /// Raised once a fight (against some faction's crew) has ended, won or lost.
    /// </summary>
    public event Action OnFactionMatchedAgainstFinished;

    private DataDocumentManager()
    {
        Messenger.Default.Register<EncounterEndedEvent>(this, OnEncounterEnded);
    }

    private void OnEncounterEnded(EncounterEndedEvent encounterEnded)
    {
        Action handlers = OnFactionMatchedAgainstFinished;
        if (handlers != null)
            handlers();
    }
}
