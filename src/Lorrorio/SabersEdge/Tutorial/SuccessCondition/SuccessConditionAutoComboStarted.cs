/*
 * Registers for the auto-combo-started message on enable; the first such message unregisters the
 * handler and finishes, so repeated combos end the step only once.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionAutoComboStarted : SuccessConditionBase
	{
	    #region unity event
	    private void OnEnable()
	    {
	        Messenger.Default.Register<AutoComboStartedEvent>(this, OnAutoComboStarted);
	    }
		#endregion
		
		#region private methods

		void OnAutoComboStarted(AutoComboStartedEvent evt)
		{
            Messenger.Default.Unregister<AutoComboStartedEvent>(this, OnAutoComboStarted);
			Finish();
		}
		#endregion
	}
}
