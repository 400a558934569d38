/*
 * Loads the gacha intro scene and then the gacha scene additively, one after the other. Each
 * scene's registered root is deactivated once it has loaded, so both are kept in memory but
 * hidden.
 */
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.Core;

public class LoadGachaMenuScene : BaseBootStep
{
    public override IEnumerator Run()
    {
        var intro = new Task(SceneLoader.LoadAdditive(Scene.GatchaIntroScene), true);
        while(intro.Running)
        {
            yield return null;
        }

        RegisterComponent.GetGameObject("GatchaIntroScene").SetActive(false);
    
        var gacha = new Task(SceneLoader.LoadAdditive(Scene.GatchaScene), true);
        while(gacha.Running)
        {
            yield return null;
        }

        RegisterComponent.GetGameObject("GatchaScene").SetActive(false);
    }
}
