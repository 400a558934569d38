/*
 * Calls Finish on any frame where ActiveMenu is None.
 */
namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionIsInWorldMap : SuccessConditionBase
	{
		void Update()
		{
			if(UIMainMenuComponent.ActiveMenu == MenuType.None)
			{
				Finish();
			}
		}
	}
}
