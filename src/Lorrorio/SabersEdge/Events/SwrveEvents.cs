/*
 * Two empty marker classes; the type alone carries the show or dismiss signal.
 */
namespace Lorrorio.SabersEdge.Events
{
	public class SwrveMessageShowEvent
	{
				
	}

	public class SwrveMessageDismissEvent
	{
		
	}
}
