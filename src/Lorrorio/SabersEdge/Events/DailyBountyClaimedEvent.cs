/*
 * Two empty marker classes; the type of each instance is the whole signal.
 */
namespace Lorrorio.SabersEdge.Events {
	public class DailyBountyClaimedEvent {
		
	}

    public class DailyBountyCompletedEvent {

    }
}
