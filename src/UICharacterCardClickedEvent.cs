/*
 * UnityEvent whose listeners receive the character card that was clicked.
 */
using UnityEngine.Events;

public class UICharacterCardClickedEvent : UnityEvent<UICharacterCardComponent>
{
}
