/*
 * Attaches ButtonClicked to a button found by registry key and calls Finish when it is clicked.
 * _type picks how the button is found: through a gear slot card's selection event, a child named
 * Button_Bg or Button, or a UIButton on the object or below it. OnEnable and OnDisable walk the
 * same cases, so these lookups must still resolve on disable.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionPressButton : SuccessConditionBase
	{
		/// <summary>
		/// Decides both which lookup runs and which callback mechanism is used.
		/// </summary>
		private enum ButtonType
		{
			Gear,
			EquipBest,
			RarityUpgrade,
			Other
		}

		[SerializeField]
		private string _buttonComponent;
		[SerializeField]
		private ButtonType _type;

		private void OnEnable()
		{
			switch (_type)
			{
			case ButtonType.Gear:
				RegisterComponent.GetComponent<UIGearSlotCardComponent>(_buttonComponent).OnGearSlotSelected += ButtonClicked;
				break;
			case ButtonType.EquipBest:
				// NGUI's onClick list takes an EventDelegate that wraps ButtonClicked.
				EventDelegate buttonEquipBestCallback = new EventDelegate(ButtonClicked);
				RegisterComponent.GetGameObject(_buttonComponent).transform.FindChild("Button_Bg").GetComponent<UIButton>().onClick.Add(buttonEquipBestCallback);
				break;
			case ButtonType.RarityUpgrade:
				EventDelegate buttonUpgradeCallback = new EventDelegate(ButtonClicked);
				RegisterComponent.GetGameObject(_buttonComponent).transform.FindChild("Button").GetComponent<UIButton>().onClick.Add(buttonUpgradeCallback);
				break;
			case ButtonType.Other:
				EventDelegate buttonCallback = new EventDelegate(ButtonClicked);
				GameObject go = RegisterComponent.GetGameObject (_buttonComponent);
				UIButton btn = go.GetComponent<UIButton> ();
				// Falls back to the first UIButton found below the object when none sits on the
				// object itself.
				if (btn == null) {
					btn = go.GetComponentInChildren<UIButton> ();
				}
				btn.onClick.Add(buttonCallback);
				break;
			}
		}

		private void OnDisable()
		{
			switch (_type)
			{
			case ButtonType.Gear:
				RegisterComponent.GetComponent<UIGearSlotCardComponent>(_buttonComponent).OnGearSlotSelected -= ButtonClicked;
				break;
			case ButtonType.EquipBest:
				// A new EventDelegate for the same method is built for removal, because none was
				// kept from OnEnable.
				EventDelegate buttonEquipBestCallback = new EventDelegate(ButtonClicked);
				RegisterComponent.GetGameObject(_buttonComponent).transform.FindChild("Button_Bg").GetComponent<UIButton>().onClick.Remove(buttonEquipBestCallback);
				break;
			case ButtonType.RarityUpgrade:
				EventDelegate buttonUpgradeCallback = new EventDelegate(ButtonClicked);
				RegisterComponent.GetGameObject(_buttonComponent).transform.FindChild("Button").GetComponent<UIButton>().onClick.Remove(buttonUpgradeCallback);
				break;
			case ButtonType.Other:
				EventDelegate buttonCallback = new EventDelegate(ButtonClicked);
				GameObject go = RegisterComponent.GetGameObject (_buttonComponent);
				UIButton btn = go.GetComponent<UIButton> ();
				if (btn == null) {
					btn = go.GetComponentInChildren<UIButton> ();
				}
				btn.onClick.Remove(buttonCallback);
				break;
			}
		}

		/// <summary>
		/// Does not detach itself; detaching happens only in OnDisable.
		/// </summary>
		private void ButtonClicked()
		{
			Finish();
		}
	}
}
