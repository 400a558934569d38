/*
 * Links a quest navigation entry to a map location node and handles clicks on it. The constructor
 * stores the info and calls Load, which finds the node by the location's name and registers this
 * entity on the node if the node accepts one. Unload clears that registration only while this
 * entity still holds it. A click first checks the rank unlocks for side, daily and random quests.
 * It then shows a not-yet-active popup for inactive side or daily quests, or else opens the quest
 * navigation view. Each path reports one tracking call.
 */
using UnityEngine;

using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;


public class WorldEntity {
	
	//
	//	FIELDS
	//
	
	protected QuestNavigationInfo _questNavigationInfo;
    /// <summary>
    /// While this is null, every Load call repeats the lookup. Once it is set, Load does nothing
    /// more.
    /// </summary>
    private LocationNodeComponent _nodeComponent;

	protected bool _canBeClicked = true;
	
	//
	//	PUBLIC METHODS
	//
	
	public WorldEntity (QuestNavigationInfo questNavigationInfo, bool canBeClicked) {
		// Both fields are set before Load runs, because Load reads the location from
		// _questNavigationInfo.
		_canBeClicked = canBeClicked;
		_questNavigationInfo = questNavigationInfo;
        Load();
	}

    public QuestNavigationInfo QuestNavigationInfo
    {
        get { return _questNavigationInfo; }
    }
	
	public void Load () {
        if (_nodeComponent == null)
        {
            _nodeComponent = LocationNodeComponent.GetLocationNodeById(_questNavigationInfo.Location.Name);

            // The node stays cached even when it refuses the entity. A later Load call therefore
            // never retries the registration.
            if (_nodeComponent != null && _nodeComponent.CanAddEntity)
            {
                _nodeComponent.Entity = this;
            }
        }
	}
	
	public void Unload () {
        // The ownership check keeps Unload from clearing a different entity that has since taken
        // the node.
        if (_nodeComponent != null && _nodeComponent.Entity == this)
        {
            _nodeComponent.Entity = null;
        }
	}
	
	public virtual void OnEntityClicked () {
		if(_canBeClicked) {
            // This stays false on the locked and not-yet-active paths, so the tracker can tell
            // those apart from clicks that reached the view.
            bool shouldTrackToApi = false;

            // if it's a side quest - user might not have reached the side quest rank yet
            if (_questNavigationInfo.Data.QuestType == QuestType.Side && !DataManager.Instance.CurrentPlayer.Progression.SideQuestUnlocked)
            {
                OpenLockedPopup(DataManager.Instance.GameConfiguration.UnlockConfiguration.SideQuestRank);
            }
            else if (_questNavigationInfo.Data.QuestType == QuestType.Daily && !DataManager.Instance.CurrentPlayer.Progression.DailyQuestUnlocked)
            {
                OpenLockedPopup(DataManager.Instance.GameConfiguration.UnlockConfiguration.DailyQuestRank);
            }
            else if (_questNavigationInfo.Data.QuestType == QuestType.Random && !DataManager.Instance.CurrentPlayer.Progression.RandomEncountersUnlocked)
            {
                OpenLockedPopup(DataManager.Instance.GameConfiguration.UnlockConfiguration.RandomEncounterRank);
            }
            else
            {
                // if it's a side quest or a daily quest and the quest is not yet active, show pop up
                if (_questNavigationInfo.Data.QuestType == QuestType.Side || _questNavigationInfo.Data.QuestType == QuestType.Daily)
                {
                    if (!_questNavigationInfo.IsActive)
                    {
                        OpenTimeToActivationPopup();
                        // The early return skips the tracking call at the end, so this path
                        // reports only once.
                        DataTracker.Instance.OnOpenQuestNavigator(_questNavigationInfo.Data.QuestType, shouldTrackToApi);
                        return;
                    }
                }

                shouldTrackToApi = true;

                UIQuestNavigationView questNavigationView = RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView");
                questNavigationView.InitializeView(_questNavigationInfo);
                questNavigationView.Open();
            }

            // This is reached from the locked paths with false and after the view opens with true.
            DataTracker.Instance.OnOpenQuestNavigator(_questNavigationInfo.Data.QuestType, shouldTrackToApi);
		}
	}

    protected void OpenLockedPopup(int rankRequired)
    {
        UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        // The required rank is formatted into both the localized title and the localized
        // description.
        popup.Open(string.Format(Lorrorio.Localization.Localization.GetString(PopupMessage.FeatureRankRequiredTitle), rankRequired), string.Format(Lorrorio.Localization.Localization.GetString(PopupMessage.FeatureRankRequiredDesc), rankRequired), PopupMessage.ButtonContinue, true, false);
    }

    protected void OpenTimeToActivationPopup()
    {
        UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        // Only the description takes an argument, the localized time left until activation. The
        // title is formatted with none.
        popup.Open(string.Format(Lorrorio.Localization.Localization.GetString(PopupMessage.FeatureNotActiveYetTitle)), string.Format(Lorrorio.Localization.Localization.GetString(PopupMessage.FeatureNotActiveYetDesc), TimeUtil.GetTimerLocalized(_questNavigationInfo.TimeToActivation)), PopupMessage.ButtonContinue, true, false);
    }

    public void SetCanBeClicked(bool canBeClicked)
    {
        // This changes only whether OnEntityClicked acts. Node registration is not affected.
        _canBeClicked = canBeClicked;
    }
	
}
