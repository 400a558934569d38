/*
 * Makes every active UILocalize component in the scene apply its localization again.
 */
using System.Collections;
using Lorrorio.Boot;
using UnityEngine;

public class LocalizeBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        var uiLocalizeComponents = Object.FindObjectsOfType(typeof(UILocalize)) as UILocalize[];
        for (int i = 0; i < uiLocalizeComponents.Length; i++) 
        {
            uiLocalizeComponents[i].Localize();
        }
        yield return null;
    }

}
