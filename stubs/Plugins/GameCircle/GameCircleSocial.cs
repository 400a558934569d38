// Stand-in for the Amazon GameCircle plugin's GameCircleSocial: the GameCircle social platform. GameCircle is
// not reachable from this machine: nobody is signed in and sign-in answers not signed in.
using System;
using UnityEngine.SocialPlatforms;

public class GameCircleSocial : ISocialPlatform, ILocalUser
{
    private static GameCircleSocial _instance;

    public static GameCircleSocial Instance
    {
        get { return _instance ?? (_instance = new GameCircleSocial()); }
    }

    public ILocalUser localUser
    {
        get { return this; }
    }

    public void Authenticate(Action<bool> callback)
    {
        if (callback != null)
        {
            callback(false);
        }
    }

    public void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        if (callback != null)
        {
            callback(false);
        }
    }

    public void LoadAchievements(Action<IAchievement[]> callback)
    {
        if (callback != null)
        {
            callback(new IAchievement[0]);
        }
    }

    public void ShowAchievementsUI()
    {
    }
}
