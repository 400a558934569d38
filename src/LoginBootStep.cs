using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Events;

public class LoginBootStep : BaseBootStep
{
	private bool _completed;

	public override IEnumerator Run()
	{
		// Registers before login starts so a completion that arrives at once is not missed.
		Messenger.Default.Register<LoginEvent>(this, OnLoginCompleted);
		LoginView loginComponent = UnityEngine.Object.FindObjectOfType<LoginView>();
		loginComponent.Login();

		while (!_completed)
		{
			yield return null;
		}
	}

	public void OnLoginCompleted(LoginEvent loginEvent)
	{
		// Other login events are ignored; the step waits only for LoginCompleted.
		if (loginEvent.Type == LoginEventType.LoginCompleted)
		{
			Messenger.Default.Unregister<LoginEvent>(this); // Unregister event for memory purpose
			_completed = true;
		}
	}
}
