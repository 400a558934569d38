/*
 * Returns 30 as the tile id whatever the scenario type, and holds a static flag, shared by all
 * callers, saying whether the multiplayer tutorial is running.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public static class TutorialHelper {
	
	public static int GetTileId(ScenarioType type)
    {
        return 30;
    }
	
	private static bool _inMultiplayerTutorial = false;

    public static bool InMultiplayerTutorial
    {
        get { return _inMultiplayerTutorial; }
        set { _inMultiplayerTutorial = value; }
    }
}
