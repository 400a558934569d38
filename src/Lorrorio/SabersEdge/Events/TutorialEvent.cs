/*
 * Eleven empty event classes, each with only an explicit parameterless constructor and no fields,
 * so an instance says nothing beyond its type. Subscribers react to which class was published,
 * such as the step, damage, defense, grid idle, new turn and panel signals.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class OnNextStepEvent
    {
        public OnNextStepEvent()
        {
        }
    }

    /// <summary>
    /// Carries neither the damaged character nor an amount, so a receiver that needs them must get
    /// them from elsewhere.
    /// </summary>
    public class OnCharacterDamagedEvent
    {
        public OnCharacterDamagedEvent()
        {
        }
    }

    public class OnCharacterDefenseEvent
    {
        public OnCharacterDefenseEvent()
        {
        }
    }

    public class OnGridStateIdleEvent
    {
        public OnGridStateIdleEvent()
        {
        }
    }

    public class OnNewTurnEvent
    {
        public OnNewTurnEvent()
        {
        }
    }

    public class OnShowTutorialEvent
    {
        public OnShowTutorialEvent()
        {
        }
    }

    public class OnPrefightPanelOpenEvent
    {
        public OnPrefightPanelOpenEvent()
        {
        }
    }

    public class OnForgeButtonClickedEvent
    {
        public OnForgeButtonClickedEvent()
        {
        }
    }

    public class OnPrefightDetailsOpenEvent
    {
        public OnPrefightDetailsOpenEvent()
        {
        }
    }

    public class OnPrefightDetailsCloseEvent
    {
        public OnPrefightDetailsCloseEvent()
        {
        }
    }

    public class OnWorldNavigationOpenEvent
    {
        public OnWorldNavigationOpenEvent()
        {
        }
    }
}
