/*
 * On disable, reports _trackingId with all spaces removed as a tutorial funnel step; a null or
 * empty id sends nothing.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
    public class TrackAnalyticsTutorialEvent : MonoBehaviour
    {
        [SerializeField]
        private string _trackingId;


        void OnDisable()
        {
            if (!string.IsNullOrEmpty(_trackingId))
            {
                DataTracker.Instance.OnTutorialFunnelStep(_trackingId.Replace(" ", string.Empty));
            }
        }
    }
}
