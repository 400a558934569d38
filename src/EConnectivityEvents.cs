/// <summary>
/// The global Events of the EConnectivity module.
/// </summary>
public sealed class EConnectivityEvents
{
    /// <summary>
    /// Start, update and stop handlers all take the slot under the drag; DragStopped carries none.
    /// </summary>
    public delegate void TileDragStartedHandler(SlotComponent slot);
    public delegate void TileDragUpdatedHandler(SlotComponent slot);
    public delegate void TileDragStoppedHandler(SlotComponent slot);
    public delegate void DragStoppedHandler();


    /// <summary>
    /// Default constructer
    /// </summary>
    public EConnectivityEvents()
	{

	}
			
	/// <summary>
	/// Static events keep subscribers alive after their objects go, so each subscriber must remove
	/// itself.
	/// </summary>
	public static event TileDragStartedHandler TileDragStartedEvent;
	public static event TileDragUpdatedHandler TileDragUpdatedEvent;
	public static event TileDragStoppedHandler TileDragStoppedEvent;
	public static event DragStoppedHandler DragStoppedEvent;						
	
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void TileDragStarted( SlotComponent slot )
	{
		// The null check skips the raise when nobody listens, since calling a null delegate
		// throws.
		if (TileDragStartedEvent != null)
		{
			TileDragStartedEvent(slot);
		}
	}
			
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void TileDragUpdated( SlotComponent slot )
	{
		if (TileDragUpdatedEvent != null)
		{
			TileDragUpdatedEvent(slot);
		}
	}

    /// <summary>
    /// Internal event method
    /// </summary>
    public static void TileDragStopped(SlotComponent slot)
    {
        if (TileDragStoppedEvent != null)
        {
            // Raised per slot, while DragStopped below ends the whole drag with no slot.
            TileDragStoppedEvent(slot);
        }
    }

    /// <summary>
    /// Internal event method
    /// </summary>
    public static void DragStopped()
	{
		// Has no slot argument, so handlers cannot tell which tile the drag ended on.
		if (DragStoppedEvent != null)
		{
			DragStoppedEvent();
		}
	}			
}
