/*
 * Builds the boot step list for the main gameplay scene by appending scene-specific steps to
 * BaseSteps.
 */
using System.Collections.Generic;
using Lorrorio.Boot;

/// <summary>
/// Boot procedure for the main gameplay scene.
/// </summary>
public class MainGameSceneBootProcedure : BootProcedureBase
{
    public override List<BaseBootStep> Steps
    {
        get
        {
            // The steps run in the order they are added. SceneDataLoadingBootStep has to come
            // before StageInitializationBootStep, which reads the encounter that
            // SceneDataLoadingBootStep may set.
            var steps = BaseSteps;
            steps.Add(new SceneDataLoadingBootStep());
            steps.Add(new LoadRegionBundles());
            steps.Add(new UIInitializationBootStep());
            steps.Add(new EnvironmentLoadingBootStep());
            steps.Add(new StageInitializationBootStep());
            steps.Add(new BattleMusicInitializationBootStep());
            return steps;
        }
    }
}
