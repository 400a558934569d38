/*
 * Waits for the first enemy-targeted message after enabling, then unregisters and finishes, so
 * only one targeting ends the step.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionEnemyTargeted : SuccessConditionBase
	{
	    #region unity event
	    private void OnEnable()
	    {
	        Messenger.Default.Register<EnemyTargetedEvent>(this, OnEnemyTargeted);
	    }
		#endregion
		
		#region private methods

		void OnEnemyTargeted(EnemyTargetedEvent evt)
		{
            Messenger.Default.Unregister<EnemyTargetedEvent>(this, OnEnemyTargeted);
			Finish();
		}
		#endregion
	}
}
