/*
 * Thirteen empty UI signal classes with explicit parameterless constructors and no data. Most come
 * in opened and closed pairs for tooltips and popups, so a subscriber that tracks whether a panel
 * is showing must handle both types of a pair.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class SkillTooltipOpenedEvent
    {
        public SkillTooltipOpenedEvent() {
        }
    }

    public class SkillTooltipClosedEvent
    {
        public SkillTooltipClosedEvent() {

        }
    }

    /// <summary>
    /// Unlike the tooltip and faction pairs, this class has no closed counterpart in this set.
    /// </summary>
    public class SkillUpgradePopupOpenedEvent
    {
        public SkillUpgradePopupOpenedEvent() {
        }
    }

    public class FactionPopupOpenedEvent {
        public FactionPopupOpenedEvent() {
        }
    }

    public class FactionPopupClosedEvent {
        public FactionPopupClosedEvent() {
        }
    }

    public class AttributeTooltipOpenedEvent {
        public AttributeTooltipOpenedEvent() {
        }
    }

    public class AttributeTooltipClosedEvent {
        public AttributeTooltipClosedEvent() {
        }
    }

    public class ItemFinderOpenedEvent {
        public ItemFinderOpenedEvent() {
        }
    }

    public class ItemFinderClosedEvent {
        public ItemFinderClosedEvent() {
        }
    }

    public class MultiplayerPopupOpenedEvent {
        public MultiplayerPopupOpenedEvent() {
        }
    }

    public class MultiplayerPopupClosedEvent {
        public MultiplayerPopupClosedEvent() {
        }
    }

    /// <summary>
    /// Only a closed signal exists here; there is no opened counterpart in this set.
    /// </summary>
    public class NameCreationPopupClosedEvent {
        public NameCreationPopupClosedEvent() {
        }
    }

    public class CharacterScreenEvent {
        public CharacterScreenEvent() {
        }
    }
}
