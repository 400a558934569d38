/// <summary>
/// The global Events of the EHUD view.
/// </summary>
public sealed class EHUDEvents
{
    /// <summary>
    /// Button and cell clicks, cameo taps, face transition end and end-of-game choices all go
    /// through these static events.
    /// </summary>
    public delegate void MoveButtonClickedHandler();
    public delegate void MoveCellClickedHandler(BoardCell cell);
    public delegate void CameoClickedHandler(CameoComponent cameoComp);
    public delegate void FaceTransitionCompletedHandler();
    public delegate void EndGameClickedHandler();
    public delegate void RematchClickedHandler();


    /// <summary>
    /// Default constructer
    /// </summary>
    public EHUDEvents()
	{

	}
			
	/// <summary>
	/// Static and never cleared here, so each view must remove its handlers when it goes away.
	/// </summary>
	public static event MoveButtonClickedHandler MoveButtonClickedEvent;
	public static event MoveCellClickedHandler MoveCellClickedEvent;
	public static event CameoClickedHandler CameoClickedEvent;
	public static event FaceTransitionCompletedHandler FaceTransitionCompletedEvent;
	public static event EndGameClickedHandler EndGameClickedEvent;
	public static event RematchClickedHandler RematchClickedEvent;

	/// <summary>
	/// Internal event method
	/// </summary>
	public static void MoveButtonClicked()
	{
		// Every raise in this class is synchronous and skips silently when nothing listens.
		if (MoveButtonClickedEvent != null)
		{
			MoveButtonClickedEvent();
		}
	}
			
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void MoveCellClicked( BoardCell cell )
	{
		if (MoveCellClickedEvent != null)
		{
			MoveCellClickedEvent(cell);
		}
	}
			
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void CameoClicked( CameoComponent cameoComp )
	{
		if (CameoClickedEvent != null)
		{
			// The clicked cameo is passed so one handler can serve every cameo.
			CameoClickedEvent(cameoComp);
		}
	}
			
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void FaceTransitionCompleted()
	{
		if (FaceTransitionCompletedEvent != null)
		{
			// Signals the end of a face transition animation; carries no data.
			FaceTransitionCompletedEvent();
		}
	}
			
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void EndGameClicked()
	{
		if (EndGameClickedEvent != null)
		{
			EndGameClickedEvent();
		}
	}
			
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void RematchClicked()
	{
		if (RematchClickedEvent != null)
		{
			RematchClickedEvent();
		}
	}			
}
