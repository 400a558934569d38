/*
 * Event payloads for player changes. Five classes pass the Player to the PlayerEvent base and add
 * nothing, so subscribers distinguish them by type; two standalone classes carry a Character, or a
 * hold flag with a Currency.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Events
{
    public class OnPlayerCurrencyChangedEvent : PlayerEvent
    {
        public OnPlayerCurrencyChangedEvent(Player player) : base(player)
        {
        }
    }

    public class OnPlayerRegionChangedEvent : PlayerEvent
    {
        public OnPlayerRegionChangedEvent(Player player) : base(player)
        {
        }
    }

    public class OnPlayerGearChangedEvent : PlayerEvent
    {
        public OnPlayerGearChangedEvent(Player player) : base(player)
        {
        }
    }

    public class OnPlayerNewCharactersAddedEvent : PlayerEvent
    {
        public OnPlayerNewCharactersAddedEvent(Player player) : base(player)
        {
        }
    }

    public class OnPlayerShardChangedEvent : PlayerEvent
    {
        public OnPlayerShardChangedEvent(Player player) : base(player)
        {
        }
    }

    /// <summary>
    /// Not derived from PlayerEvent, so it carries only the character and no Player.
    /// </summary>
    public class OnPlayerCharacterUnlockEvent
    {
        private Character _character;

        public OnPlayerCharacterUnlockEvent(Character character)
        {
            _character = character;
        }

        public Character Character
        {
            get { return _character; }
        }
    }

    /// <summary>
    /// Pairs a hold flag with the currency it applies to; Hold exposes the value stored in
    /// _holdUpdate.
    /// </summary>
    public class OnHoldCurrencyUpdateEvent
    {
        private bool _holdUpdate;
        private Currency _currency;

        public OnHoldCurrencyUpdateEvent(bool holdUpdate, Currency currency)
        {
            _holdUpdate = holdUpdate;
            _currency = currency;
        }

        public bool Hold
        {
            get { return _holdUpdate; }
        }

        public Currency Currency
        {
            get { return _currency; }
        }
    }
}
