using System;
using UnityEngine.Events;

/// <summary>
/// Event to alert when a weapon card is clicked
/// </summary>
[Serializable]
public class UIWeaponCardClickedEvent : UnityEvent<UIWeaponCardComponent>
{

}
