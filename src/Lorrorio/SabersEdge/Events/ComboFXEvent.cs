/*
 * Holds an immutable combo effect payload. Only the effect type is required; the character, color
 * and ability default to null, default(Color) and AbilityType.None, so subscribers must check
 * whether each was supplied.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Color = UnityEngine.Color;

namespace Lorrorio.SabersEdge.Events
{
    public class ComboFXEvent
    {
        public readonly FXEventType EventType;

        public readonly Character Character;
        public readonly Color Color;
        public readonly AbilityType AbilityType;

        public ComboFXEvent(FXEventType type, Character character = null, Color color = default(Color), AbilityType abilityType = AbilityType.None)
        {
            EventType = type;
            Character = character;
            Color = color;
            AbilityType = abilityType;
        }
    }
}
