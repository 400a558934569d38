/*
 * Base for timed events: subclasses supply the dates and ids, and the shared properties compare
 * them with the server time.
 */
using System;
using System.Linq.Expressions;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Data
{
	public abstract class EventInfo
	{
		public abstract string EventId { get; set; }

		public abstract Event Event { get; set; }

		public abstract DateTime EventEndDate { get; }
		
		public abstract DateTime EventActivationDate { get; }

		public abstract string MasterEventId { get; }
		
		public bool ShouldNeverEnd
		{
			// DateTime.MaxValue marks an event with no end, which HasExpired never reports as
			// expired.
			get { return EventEndDate == DateTime.MaxValue; }
		}
		
		public bool HasExpired
		{
			get { return !ShouldNeverEnd && EventEndDate < TimeTracker.Instance.ServerTime; }
		}
		
		public bool IsActive
		{
			// The comparison is strict, so an event is not active at the exact activation instant.
			get { return EventActivationDate < TimeTracker.Instance.ServerTime; }
		}
	}
}
