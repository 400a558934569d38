/*
 * Exposes one UnityEvent carrying a NotifierType and a bool to whoever holds this dispatcher.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Notifier
{
	public class ChangeNotifierStatusEvent : UnityEvent<NotifierType, bool> { }

	public class NotifierEventDispatcher
	{
		private ChangeNotifierStatusEvent _onChangeNotifierStatus = new ChangeNotifierStatusEvent ();

		/// <summary>
		/// Always returns the same instance, so listeners and invokers share it.
		/// </summary>
		public ChangeNotifierStatusEvent OnChangeNotifierStatus { get { return _onChangeNotifierStatus; } }

		public NotifierEventDispatcher()
		{
			
		}
	}
}
