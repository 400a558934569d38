/*
 * Runs a scene's boot steps in sequence, each as its own Task polled every frame, and fires the
 * static StepCompleted after each one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;

namespace Lorrorio.Boot
{
	/// <summary>
	/// Manages every boot step for the current scene
	/// </summary>
	public abstract class BootProcedureBase
	{
		public static Action StepCompleted = () => { };

		protected List<BaseBootStep> BaseSteps
		{
			get
			{
				return new List<BaseBootStep>()
				{
					new InitLoadingScreenBootStep(this),
					new CleanAssets()
				};
			}
		}

		public abstract List<BaseBootStep> Steps { get; }

		public bool Paused
		{
			set { _paused = value; }
		}
		
		private bool _paused;

		public IEnumerator Execute()
		{
			foreach (BaseBootStep step in Steps)
			{
				// Pausing only holds back the next step; a step that is already running is not
				// interrupted.
				while (_paused)
				{
					yield return null;
				}

				Task task = new Task(step.Run());
				while (task.Running)
				{
					yield return null;
				}

				StepCompleted();
			}
		}
	}
}
