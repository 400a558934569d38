/*
 * Boot step that gets the world overview menu from the registry, initializes it and finishes after
 * one frame.
 */
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.SabersEdge;

public class WorldOverviewMenuBootStep  : BaseBootStep
{
    public override IEnumerator Run()
    {
        UIWorldOverviewMenuComponent menu =
            RegisterComponent.GetComponent<UIWorldOverviewMenuComponent>(CRegistryKey.WorldOverviewMenu);

        menu.Initialize();

        yield return null;
    }
}
