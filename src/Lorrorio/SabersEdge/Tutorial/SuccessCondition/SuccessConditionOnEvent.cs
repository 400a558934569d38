/*
 * Generic condition that registers for messages of type T while enabled and calls Finish on the
 * first one, whatever its content.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionOnEvent<T> : SuccessConditionBase
	{
		private void OnEnable()
		{
			Messenger.Default.Register<T>(this, OnEvent);
		}

		private void OnDisable()
		{
			Messenger.Default.Unregister<T>(this, OnEvent);
		}

		private void OnEvent(T evt)
		{
			Messenger.Default.Unregister<T>(this, OnEvent);
			Finish();
		}
	}
}
