/*
 * Tells the registered WorldData component to create the world entities.
 */
using System.Collections;
using Lorrorio.Boot;

public class InitializeWorldEntities : BaseBootStep
{
    public override IEnumerator Run()
    {
        var worldData = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
        worldData.CreateWorldEntities();

        yield return null;
    }
}
