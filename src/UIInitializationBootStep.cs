/*
 * Renames the registered "UI" root to "UI_Root" and deactivates it, then gives the fight header
 * the game options component as its options menu. Both components are looked up by their
 * registered names.
 */
using System.Collections;
using Lorrorio.Boot;
using UnityEngine;

public class UIInitializationBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        var UIRootGO = RegisterComponent.GetGameObject("UI");

        UIRootGO.name = "UI_Root";
        UIRootGO.SetActive(false);

        var fightHeader = RegisterComponent.GetComponent<UIFightHeaderComponent>("FightHeader");
        var fightOptions = RegisterComponent.GetComponent<UIBaseOptionsComponent>("GameOptions");
        
        fightHeader.OptionsMenu = fightOptions;

        yield return null;
    }
}
