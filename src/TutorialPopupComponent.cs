/*
 * Shows the tutorial dialog box described by a tutorial component: Awake hides it, and Initialize
 * either hides it or shows, positions and fills it with localized title and description.
 */
using System;
using UnityEngine;

public class TutorialPopupComponent : MonoBehaviour
{
	public UILocalize Title;
	public UILocalize Desc;
	public GameObject DialogBox;

	private void Awake()
	{
		HideDialog();
	}

	public void Initialize(Lorrorio.SabersEdge.Tutorial.Action.TutorialComponent tutorialComponent)
	{
		if (tutorialComponent.ShowDialog)
		{
			DialogBox.SetActive(true);
			if (tutorialComponent.CustomPosition)
			{
				// Custom coordinates take priority over the preset position.
				UpdateCustomPosition(tutorialComponent.PositionOverrideX, tutorialComponent.PositionOverrideY);
			}	
			else
			{
				UpdatePosition(tutorialComponent.DialogPosition);
			}

			if (Title != null)
			{
				// A null or empty key hides the label, but the key is still assigned and Localize
				// still runs.
				Title.gameObject.SetActive(!string.IsNullOrEmpty(tutorialComponent.TitleLocalization));
				Title.key = tutorialComponent.TitleLocalization;
				Title.Localize();
			}

			if (Desc != null)
			{
				Desc.gameObject.SetActive(!string.IsNullOrEmpty(tutorialComponent.DescLocalization));
				Desc.key = tutorialComponent.DescLocalization;
				Desc.Localize();
			}
		}
		else
		{
			HideDialog();
		}
	}

	public void HideDialog()
	{
		if (DialogBox != null)
		{
			DialogBox.SetActive(false);
		}
	}

	private void UpdatePosition(TutorialDialogPosition position)
	{
		// The presets set local y to 375, 200 or -300 with x at 0; any other value leaves the
		// position unchanged.
		switch (position)
		{
			case TutorialDialogPosition.TOP:
				gameObject.transform.localPosition = new Vector3(0, 375, 0);
				break;
			case TutorialDialogPosition.MID:
				gameObject.transform.localPosition = new Vector3(0, 200, 0);
				break;
			case TutorialDialogPosition.BOTTOM:
				gameObject.transform.localPosition = new Vector3(0, -300, 0);
				break;
			default:
				break;
		}
	}

	private void UpdateCustomPosition(float x, float y)
	{
		gameObject.transform.localPosition = new Vector3(x, y, 0);
	}
}
