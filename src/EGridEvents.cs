using System.Collections;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

/// <summary>
/// The global Events of the EGrid module.
/// </summary>
public sealed class EGridEvents
{
    /// <summary>
    /// The flag tells handlers whether the combo belongs to the main player or the opponent.
    /// </summary>
    public delegate void ComboEventHandler(ComboInfo combo, bool isMainPlayer);
    public delegate void ReinforcementEventHandler(GridFaceComponent faceComp, bool dismiss);
    public delegate void ExoticTileEventHandler(GridFaceComponent faceComp, ETileTypeId type, int value);
    public delegate void ExoticTileFeedbackCompletedEventHandler(ETileTypeId type, int value);
    public delegate void GridStateChangedHandler(GridState state);



    /// <summary>
    /// Default constructer
    /// </summary>
    public EGridEvents()
	{

	}
			
	/// <summary>
	/// Apart from GridStateChangedEvent, these are raised synchronously from the calling code.
	/// </summary>
	public static event ComboEventHandler ComboEvent;
	public static event ReinforcementEventHandler ReinforcementEvent;
	public static event ExoticTileEventHandler ExoticTileConsumedEvent;
	public static event ExoticTileFeedbackCompletedEventHandler ExoticTileFeedbackCompletedEvent;
	public static event GridStateChangedHandler GridStateChangedEvent;						
	
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void Combo(ComboInfo combo, bool isMainPlayer)
	{
		// With no subscribers the combo is dropped rather than queued.
		if (ComboEvent != null)
		{
			ComboEvent(combo, isMainPlayer);
		}
	}
			
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void Reinforcement( GridFaceComponent faceComp, bool dismiss )
	{
		if (ReinforcementEvent != null)
		{
			// The dismiss flag lets one event cover both bringing in and removing a reinforcement.
			ReinforcementEvent(faceComp, dismiss);
		}
	}

    /// <summary>
    /// Internal event method
    /// </summary>
    public static void ExoticTileConsumed( GridFaceComponent faceComp, ETileTypeId type, int value )
    {
        if (ExoticTileConsumedEvent != null)
        {
            // Raised when the tile is used, before its feedback animation;
            // ExoticTileFeedbackCompleted follows after it.
            ExoticTileConsumedEvent(faceComp, type, value);
        }
    }

    /// <summary>
    /// Triggered for each exotic tile feedback animation
    /// Needed if the feedback animation should trigger something
    /// </summary>
    public static void ExoticTileFeedbackCompleted(ETileTypeId type, int value)
    {
        if (ExoticTileFeedbackCompletedEvent != null)
        {
            ExoticTileFeedbackCompletedEvent(type, value);
        }
    }

    /// <summary>
    /// Delayed by one frame, to avoid conflicts with other changes
    /// </summary>
    public static void GridStateChanged(GridState state)
	{
		// Returns at once; the event fires one frame later in a coroutine, so handlers must not
		// expect the new state to be announced on the caller's own frame.
		new Task(DelayGridStateChanged(state), true);
	}

	static IEnumerator DelayGridStateChanged(GridState state)
	{
		// Waiting one frame lets other changes made in this frame finish before handlers see the
		// state.
		yield return null;
		// Checked after the wait, so a handler removed during that frame is not called.
		if (GridStateChangedEvent != null)
		{
			GridStateChangedEvent(state);
		}
	}

}
