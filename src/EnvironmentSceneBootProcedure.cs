/*
 * Builds the step list for booting the environment scene. It starts from the base procedure's
 * steps and appends five scene-specific steps, so the shared steps come first and the scene steps
 * follow in the order they are added here.
 */
using System.Collections.Generic;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Services;

public class EnvironmentSceneBootProcedure : BootProcedureBase
{
	//---------------------------------------------------------------------

	public EnvironmentSceneBootProcedure()
	{
	}
	
	//---------------------------------------------------------------------
	
	public override List<BaseBootStep> Steps
	{
		get
		{
			List<BaseBootStep> result = BaseSteps;						
			result.Add(new SceneDataInitializationBootStep());
			result.Add(new EnvironmentSceneBootStep() );
			result.Add(new SceneDataLoadingBootStep());
			result.Add(new UIInitializationBootStep());
			result.Add(new StageInitializationBootStep());
			
			return result;
		}
	}
	
	//---------------------------------------------------------------------
}
