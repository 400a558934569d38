/*
 * Locks the screen to portrait orientation by turning off both landscape autorotation options.
 */
using System.Collections;
using Lorrorio.Boot;
using UnityEngine;

public class ScreenInitializationBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        Screen.autorotateToPortrait = true;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.orientation = ScreenOrientation.Portrait;
        yield return null;
    }
}
