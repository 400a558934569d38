/*
 * Registers for the player-region-changed message on enable; the first such message unregisters
 * the handler and finishes, so any region change completes the step once.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionChangedRegion : SuccessConditionBase
    {
        #region unity event
        private void OnEnable()
        {
            Messenger.Default.Register<OnPlayerRegionChangedEvent>(this, OnPlayerRegionChanged);
        }
        #endregion

		#region private methods

		void OnPlayerRegionChanged(OnPlayerRegionChangedEvent evt)
		{
            Messenger.Default.Unregister<OnPlayerRegionChangedEvent>(this, OnPlayerRegionChanged);
			Finish();
		}
		#endregion
	}
}
