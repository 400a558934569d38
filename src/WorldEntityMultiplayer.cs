/*
 * Replaces the base click handling for multiplayer quests. A click shows the rank-locked popup,
 * shows the not-yet-active popup, or opens the multiplayer event view with the stored event. No
 * tracking call is made on any path.
 */
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;


public class WorldEntityMultiplayer: WorldEntity {

    //
    //	FIELDS
    //

    private MultiplayerEvent _multiplayerEvent;

    //	INITIALIZATION
    //

    public WorldEntityMultiplayer(QuestNavigationInfo questNavigationInfo, bool canBeClicked)
        : base(questNavigationInfo, canBeClicked)
    {
        // The as cast leaves the field null when the event info is not a MultiplayerEvent. The
        // public setter can replace it later.
        _multiplayerEvent = _questNavigationInfo.EventInfo as MultiplayerEvent;
    }

    public override void OnEntityClicked()
    {
        // The base handler is never called, so clicks on quests of any other type do nothing here.
        if (_canBeClicked && _questNavigationInfo.Data.QuestType == QuestType.Multiplayer)
        {
            if (!DataManager.Instance.CurrentPlayer.Progression.MultiplayerUnlocked)
            {
                OpenLockedPopup(DataManager.Instance.GameConfiguration.UnlockConfiguration.MultiplayerRank);
            }
            else if (!_questNavigationInfo.IsActive)
            {
                OpenTimeToActivationPopup();
            }
            else
            {
                UIMultiplayerEventView multiplayerEventView = RegisterComponent.GetComponent<UIMultiplayerEventView>("MultiplayerEventView");
                multiplayerEventView.Open(_multiplayerEvent);
            }
        }
    }

    //	PROPERTIES
    //

    public MultiplayerEvent MultiplayerEvent {
        get {return _multiplayerEvent;}
        set {_multiplayerEvent = value;}
    }
}
