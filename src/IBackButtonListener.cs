/// <summary>
/// A screen or popup that closes (or steps back) when the device's back button is pressed while
/// it is the most recently added listener of BackButtonHandlerComponent.
/// </summary>
public interface IBackButtonListener
{
    void OnBackButton();
}
