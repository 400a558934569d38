/*
 * Empty marker class with no fields; publishing an instance is the whole signal.
 */
namespace Lorrorio.SabersEdge.Events {
	public class OnPopupDismissedEvent {

	}
}
