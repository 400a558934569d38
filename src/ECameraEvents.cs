/// <summary>
/// The global Events of the ECamera module.
/// </summary>
public sealed class ECameraEvents
{
    /// <summary>
    /// Raised through the static TacticalView method below; the flag chooses the top-down view.
    /// </summary>
    public  delegate void TacticalViewHandler(bool topDown);
    public delegate void IntroViewHandler(ECameraType type);
    public delegate void OutroViewHandler();


    /// <summary>
    /// Default constructer
    /// </summary>
    public ECameraEvents()
	{

	}
			
	/// <summary>
	/// Static events outlive any scene, so subscribers must unsubscribe or they stay referenced.
	/// </summary>
	public static event TacticalViewHandler TacticalViewEvent;
	public static event IntroViewHandler IntroViewEvent;
	public static event OutroViewHandler OutroViewEvent;	
	
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void TacticalView(bool topDown)
	{
		// Raising an event with no subscribers would throw, so every raise method checks for null
		// first.
		if (TacticalViewEvent != null)
		{
			TacticalViewEvent(topDown);
		}
	}
			
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void IntroView(ECameraType type)
	{
		if (IntroViewEvent != null)
		{
			// Runs synchronously; handlers finish before IntroView returns.
			IntroViewEvent(type);
		}
	}
			
	/// <summary>
	/// Internal event method
	/// </summary>
	public static void OutroView()
	{
		if (OutroViewEvent != null)
		{
			OutroViewEvent();
		}
	}			
}
