using System.Collections;
using Lorrorio.Core;

/// <summary>
/// The global Events of the EStage module.
/// </summary>
public sealed class EStageEvents
{
    /// <summary>
    /// GameOver and ForceStageState fire at once; StageStateChanged and FinishStageState are
    /// delayed one frame.
    /// </summary>
    public delegate void GameOverHandler(EncounterCompletedResult result);
    public delegate void StageStateChangedHandler(StageState state);
    public delegate void FinishStageStateHandler();
    public delegate void ForceStageStateHandler(StageState state);



    /// <summary>
    /// Default constructer
    /// </summary>
    public EStageEvents()
	{

	}
			
	/// <summary>
	/// Static events keep their subscribers referenced until they unsubscribe.
	/// </summary>
	public static event GameOverHandler GameOverEvent;
	public static event StageStateChangedHandler StageStateChangedEvent;
	public static event FinishStageStateHandler FinishStageStateEvent;
	public static event ForceStageStateHandler ForceStageStateEvent;					
	
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void GameOver(EncounterCompletedResult result)
	{
		if (GameOverEvent != null)
		{
			GameOverEvent(result);
		}
	}
			
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void StageStateChanged(StageState state)
	{
		// Delayed one frame in a coroutine, matching how grid state changes are announced.
		new Task(DelayStageStateChanged(state), true);
	}

	static IEnumerator DelayStageStateChanged(StageState state)
	{
		// Handlers see the state a frame after the change, once the rest of that frame's work is
		// done.
		yield return null;
		if (StageStateChangedEvent != null)
		{
			StageStateChangedEvent(state);
		}
	}

	/// <summary>
	/// Internal event method
	/// Delayed by one frame, to execute after potential PushState leave events
	/// </summary>
	public static void FinishStageState()
	{
		new Task(DelayStageStateCompleted(), true);
	}

	static IEnumerator DelayStageStateCompleted()
	{
		// Waiting one frame lets leave handlers from a PushState in this frame run before the
		// finish is announced.
		yield return null;
		if (FinishStageStateEvent != null)
		{
			FinishStageStateEvent();
		}
	}

	/// <summary>
	/// Internal event method
	/// </summary>
	public static void ForceStageState(StageState state)
	{
		// Not delayed, unlike StageStateChanged, so handlers run before the call returns.
		if (ForceStageStateEvent != null)
		{
			ForceStageStateEvent(state);
		}
	}
}
