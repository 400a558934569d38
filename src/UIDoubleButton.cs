/*
 * Swaps between two buttons: clicking the first hides it and shows the second, and clicking the
 * second reverts. Enabling the object always resets it to show the first button.
 */
using UnityEngine;

public class UIDoubleButton : MonoBehaviour
{
	public UIButton FirstButton;

	public UIButton SecondButton;

	private void Start()
	{
		// Handlers are added once in Start; OnEnable only resets which button is visible.
		EventDelegate firstClick = new EventDelegate(OnFirstButtonClick);
		FirstButton.onClick.Add(firstClick);
		EventDelegate secondClick = new EventDelegate(OnSecondButtonClick);
		SecondButton.onClick.Add(secondClick);
		((Component)FirstButton).gameObject.SetActive(true);
		((Component)SecondButton).gameObject.SetActive(false);
	}

	private void OnEnable()
	{
		((Component)FirstButton).gameObject.SetActive(true);
		((Component)SecondButton).gameObject.SetActive(false);
	}

	private void OnFirstButtonClick()
	{
		((Component)FirstButton).gameObject.SetActive(false);
		((Component)SecondButton).gameObject.SetActive(true);
	}

	private void OnSecondButtonClick()
	{
		((Component)FirstButton).gameObject.SetActive(true);
		((Component)SecondButton).gameObject.SetActive(false);
	}
}
