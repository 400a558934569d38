/*
 * Holds two parts of a player's state: the roster of characters with their crew states, and the
 * inventory of currency, gear and XP packs. Both classes keep a back reference to the owning
 * Player, read rank-based limits from DataManager configuration, and announce changes through the
 * MvvmLight default Messenger. Load or Update rebuild their lists from saved items, Save flattens
 * them back, and the SaveUpdate-style queries return only entries already linked to a server
 * record. PlayerInventory also listens to the save-game service and empties its removal list after
 * a successful save.
 */
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge
{
    // Player Components Classes
    public class PlayerCrew
    {
        #region Properties
        /// <summary>
        /// Owner passed to events and to Character.Load and Update; its rank sets the XP level cap,
        /// and whether it is an AIPlayer decides SetAsMainPlayer.
        /// </summary>
        private Player _player;
        /// <summary>
        /// Every known character, whatever its crew state; the filtered properties below are lazy
        /// views over this list, so they reflect later state changes.
        /// </summary>
        private List<Data.Character> _playerCharacters;

        /// <summary>
        /// Character that fights regardless of its own state; it need not be in the roster list.
        /// </summary>
        private Data.Character _forcedCharacter;

        public PlayerCrew(Player player)
        {
            _player = player;
            _playerCharacters = new List<Data.Character>();
        }

        /// <summary>
        /// The forced character comes first and is set to InFight as a side effect each time
        /// enumeration starts, not when the property is read; roster entries sharing its Id are
        /// skipped so it is never yielded twice.
        /// </summary>
        public IEnumerable<Data.Character> ActiveCharacters
        {
            get
            {
                if (_forcedCharacter != null)
                {
                    _forcedCharacter.CrewState = Data.CharacterCrewState.InFight;
                    yield return _forcedCharacter;
                }

                foreach (var character in _playerCharacters.Where(c => c.CrewState == Data.CharacterCrewState.InFight && (_forcedCharacter == null || c.Id != _forcedCharacter.Id))) 
                {
                    yield return character;
                }
            }
            
        }

        public IEnumerable<Data.Character> InactiveCharacters
        {

            get { return _playerCharacters.Where(c => c.CrewState == Data.CharacterCrewState.InCrew); }
        }

        public IEnumerable<Data.Character> LockedCharacters
        {
            get { return _playerCharacters.Where(c => c.CrewState == Data.CharacterCrewState.Locked); }
        }

        public IEnumerable<Data.Character> InCrewCharacters
        {
            // Roster minus Locked characters; HasCharacter, both Save methods, the level queries
            // and the default lookups all work on this view.
            get { return _playerCharacters.Where(c => c.CrewState == Data.CharacterCrewState.InFight || c.CrewState == Data.CharacterCrewState.InCrew); }
        }

        public IEnumerable<Data.Character> AllCharacters
        {
            get { return _playerCharacters; }
        }

        public Data.Character ForcedCharacter
        {
            get { return _forcedCharacter; }
            set { _forcedCharacter = value; }
        }

        /// <summary>
        /// Same order as ActiveCharacters, with anyone at 0 or negative Health dropped.
        /// </summary>
        public IEnumerable<Data.Character> ActiveAliveCharacters
        {
            get
            {
                return ActiveCharacters.Where( character => character.Health > 0);
            }
        }
        #endregion Properties

        #region Methods

      
        // Add a character (card+equipment)
        public void AddCharacterAndEquipment(Data.Character character)
        {
            // A character already in the roster is ignored entirely: no state reset, no XP
            // recompute and no event.
            if (!_playerCharacters.Contains(character))
            {
                _playerCharacters.Add(character);
                
                if (!(_player is AIPlayer))
                {
                    character.SetAsMainPlayer();
                }
                character.CrewState = Data.CharacterCrewState.InCrew;
                // XP needed for the next level is recomputed from the character's current level
                // through the design configuration.
                character.XpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(character.Level);
                Messenger.Default.Send(new Events.OnPlayerNewCharactersAddedEvent(_player));
            }
        }

        public void AddToActiveCrew(Data.Character character)
        {
            if (character == null)
            {
                return;
            }
            if (_playerCharacters.Contains(character))
            {
                // Any contained character becomes InFight whatever its previous state, Locked
                // included; characters outside the roster are ignored.
                character.CrewState = Data.CharacterCrewState.InFight;
            }
        }

        public void RemoveFromActiveCrew (Data.Character character)
        {
            if (character == null)
            {
                return;
            }
            if (_playerCharacters.Contains(character))
            {
                character.CrewState = Data.CharacterCrewState.InCrew;
            }
        }

        public void ClearActive()
        {
            // Only InFight becomes InCrew; InCrew and Locked keep their state. ForcedCharacter is
            // not cleared, so ActiveCharacters still yields it.
            _playerCharacters.ForEach(c => c.CrewState = c.CrewState == Data.CharacterCrewState.InFight ? Data.CharacterCrewState.InCrew : c.CrewState);
        }

        public bool HasCharacter(Data.Character character)
        {
            // Reads Id directly, so a null argument throws here rather than returning false.
            return HasCharacter(character.Id);
        }
       
        public bool HasCharacter(string characterId)
        {
            // Locked characters count as absent, so a locked character with this Id gives false.
            return InCrewCharacters.Any(c => c.Id == characterId);
        }

        
        /// <summary>
        /// Lazy: nothing is built until enumerated, and characters with no ServerItem are skipped.
        /// </summary>
        public IEnumerable<Data.CharacterItem> SaveUpdateCharacters()
        {
            foreach (var character in InCrewCharacters)
            {
                // The character's server record is handed to the new item so the snapshot targets
                // the same server entry.
                var serverItem = ((Data.IServerSyncable)character).ServerItem;
                if (serverItem != null)
                {
                    var item = new Data.CharacterItem
                    {
                        StaticId = character.Id,
                        Level = character.Level,
                        XpForNextLevel = character.XpForNextLevel,
                        CrewState = character.CrewState,
                        Rarity = character.Rarity,
                        MeleeSkillLevel = character.MeleeSkillLevel,
                        RangedSkillLevel = character.RangedSkillLevel,
                        SpecialSkillLevel = character.SpecialSkillLevel,
                        FactionSkillLevel = character.FactionSkillLevel,
                        Shards = character.Shards,
                        GearSetLevel = character.GearSetLevel,
                        CurrentGearSetProgression = character.CurrentGearSetProgression
                    };
                    ((Data.IServerSyncable)item).ServerItem = serverItem;
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Unlike SaveUpdateCharacters, this writes no server record, and locked
        /// characters are left out.
        /// </summary>
        public List<Data.CharacterItem> Save()
        {
            // Built eagerly, so the list is a snapshot of the roster at call time.
            var charactersData = new List<Data.CharacterItem>();

            foreach (var character in InCrewCharacters)
            {
                var characterItem = new Data.CharacterItem
                {
                    StaticId = character.Id,
                    Level = character.Level,
                    XpForNextLevel = character.XpForNextLevel,
                    CrewState = character.CrewState,
                    Rarity = character.Rarity,
                    MeleeSkillLevel = character.MeleeSkillLevel,
                    RangedSkillLevel = character.RangedSkillLevel,
                    SpecialSkillLevel = character.SpecialSkillLevel,
                    FactionSkillLevel = character.FactionSkillLevel,
                    Shards = character.Shards,
                    GearSetLevel = character.GearSetLevel,
                    CurrentGearSetProgression = character.CurrentGearSetProgression
                };

                charactersData.Add(characterItem);
            }
            return charactersData;
        }

        /// <summary>
        /// Appends to the existing roster without clearing it or checking Ids, and sends no event;
        /// a null sequence does nothing.
        /// </summary>
        public void Load(IEnumerable<Data.CharacterItem> characterItems)
        {
            if (characterItems == null)
            {
                return;
            }

            foreach (var characterData in characterItems)
            {
                var character = Data.Character.Load(characterData, _player);
                _playerCharacters.Add(character);
            }
        }

        public void Update(IEnumerable<Data.CharacterItem> characterItems)
        {
            if (characterItems == null)
            {
                return;
            }
            // Snapshot of the old roster so existing objects can still be matched by Id after the
            // list is cleared.
            var newCharacters = new List<Data.Character>(_playerCharacters);
            _playerCharacters.Clear();
            // The rebuilt roster follows the order of characterItems, and old characters whose Id
            // is absent are dropped. Example: roster A, B with items B, C gives B (same object,
            // updated in place) then C (freshly loaded), and A is gone.
            foreach (var characterItem in characterItems)
            {
                var character = newCharacters.Find(c => c.Id == characterItem.StaticId);
                if (character == null)
                {
                    character = Data.Character.Load(characterItem, _player);
                }
                else
                {
                    character.Update(characterItem, _player);
                }
                _playerCharacters.Add(character);
            }
            // Sent whenever a non-null sequence was processed, even an empty one, which leaves the
            // roster empty.
            Messenger.Default.Send(new Events.OnPlayerCrewUpdatedEvent(_player));
            
        }

        public void AddXPGainToCrew(int xp)
        {
            // Goes through ActiveCharacters, so the forced character gains XP and is set to
            // InFight; inactive and locked characters get nothing.
            foreach (var character in ActiveCharacters)
            {
                character.AddXP(xp, DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(_player.Progression.Rank));
            }
        }

        public int GetHighestCharacterLevel()
        {
            // Enumerable.Max throws InvalidOperationException when no InCrew or InFight character
            // exists; Min below behaves the same.
            return InCrewCharacters.Max(character => character.Level);
        }

        public int GetLowestCharacterLevel()
        {
            return InCrewCharacters.Min(character => character.Level);
        }

        public Data.Character GetCharacterByName(string name, bool includeLocked = false)
        {
            // includeLocked widens the search to the whole roster; either way the first match wins
            // and null means none. The forced character is found only if it is also in the roster.
            return includeLocked ? _playerCharacters.FirstOrDefault(character => character.Name == name) : InCrewCharacters.FirstOrDefault(character => character.Name == name);
        }

        public Data.Character GetCharacterById(string id, bool includeLocked = false)
        {
            return includeLocked ? _playerCharacters.FirstOrDefault(character => character.Id == id) : InCrewCharacters.FirstOrDefault(character => character.Id == id);
        }

    
        #endregion
    }

    /// <summary>
    /// Currency changes go through SetCurrency or AddCurrency so tracking and change events fire;
    /// gear and XP packs are plain lists exposed for saving.
    /// </summary>
    public class PlayerInventory
    {
        #region Properties
        private Player _player;

        private Data.Currency _currency;
        /// <summary>
        /// Start empty so queries work before Load, which replaces both lists.
        /// </summary>
        private List<Data.GearItem> _gear = new List<Data.GearItem>();
        private List<Data.XpPackItem> _xpPacks = new List<Data.XpPackItem>();
        private Store.IStoreEventDispatcher _storeEventDispatcher;

        public PlayerInventory(Player player, Data.Currency currency)
        {
            _player = player;
            _currency = currency;
            // Only a Success result empties the removal list, so after a failed save the entries
            // remain for the next attempt.
            Services.ServiceLocator.Get<Services.ISaveGameService>().OnGameSaved += result =>
            {
                if (result == Services.SaveGameResult.Success) 
                {
                    _remove.Clear();
                }
            };
        }

        public Store.IStoreEventDispatcher StoreEventDispatcher
        {
            get { return _storeEventDispatcher; }
            set { _storeEventDispatcher = value; }
        }

        public Data.Currency Currency
        {
            get { return _currency; }
        }

        public IEnumerable<Data.GearItem> GearItems
        {
            get { return _gear; }
        }

        public IEnumerable<Data.XpPackItem> XpPackItems
        {
            get { return _xpPacks; }
        }

        public int MaxEnergy
        {
            get
            {
                var levelconf = DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.FirstOrDefault(r => r.Rank == _player.Progression.Rank);
                if (levelconf != null)
                {
                    return levelconf.MaxEnergyValue;
                }
                // -1 means the current rank has no configuration entry, not a real energy cap.
                return -1;
            }
        }
        #endregion Properties

        #region Methods
        public void SetCurrency(Data.Currency newCurrency)
        {
            // When == reports the new value equal to the current one, nothing is tracked or sent;
            // otherwise the tracker sees old and new values before the swap.
            if (newCurrency == _currency)
            {
                return;
            }
            DataTracker.Instance.TrackCurrencyUpdate(_currency, newCurrency);
            _currency = newCurrency;
            Messenger.Default.Send(new Events.OnPlayerCurrencyChangedEvent(_player));
            
        }
        public void AddCurrency(Data.Currency currency)
        {
            // Null or empty gains are skipped; custom currencies count only when some value is
            // above 0. Example: Doubloons 0, Stones 0, Energy 0 with one custom value of -5
            // returns early.
            if (currency == null || (currency.Doubloons == 0 && currency.Stones == 0 && currency.Energy == 0 && !currency.CustomCurrencies.Any(kvp => kvp.Value > 0)))
            {
                return;
            }

            // Relies on Currency's + operator to combine amounts; the tracker receives only the
            // gained amount.
            _currency += currency;
            DataTracker.Instance.OnCurrencyEarned(currency);
			Messenger.Default.Send(new Events.OnPlayerCurrencyChangedEvent(_player));
        }

        public bool HasCurrency(Data.Currency cost)
        {
            // Each custom currency named in the cost must exist in the wallet even at a cost of 0,
            // so a cost listing a key the wallet lacks fails. A null cost throws.
            foreach (var kvp in cost.CustomCurrencies)
            {
                if (!_currency.CustomCurrencies.ContainsKey(kvp.Key) || kvp.Value > _currency.CustomCurrencies[kvp.Key])
                {
                    return false;
                }
            }
            // Each base amount must not exceed the balance: costing 10 Energy with 10 held passes,
            // 11 fails.
            return !(cost.Doubloons > _currency.Doubloons || cost.Stones > _currency.Stones || cost.Energy > _currency.Energy);
        }

        public List<Data.GearItem> Save()
        {
            // Returns the live list, not a copy, so caller changes alter the inventory.
            return _gear;
        }

        public IEnumerable<Data.GearItem> SaveUpdateGear()
        {
            // Lazy filter over the live list keeping only gear already linked to a server record;
            // removals and XP packs below follow the same pattern.
            return _gear.Where(gearItem => ((Data.IServerSyncable)gearItem).ServerItem != null);
        }

        /// <summary>
        /// Emptied by the OnGameSaved handler after each successful save.
        /// </summary>
        private List<Data.GearItem> _remove = new List<Data.GearItem>();

        public IEnumerable<Data.GearItem> SaveRemoveGear()
        {
            return _remove.Where(gearItem => ((Data.IServerSyncable)gearItem).ServerItem != null);
        }

        public IEnumerable<Data.XpPackItem> SaveUpdateXpPacks()
        {
            return _xpPacks.Where(xpPackItem => ((Data.IServerSyncable)xpPackItem).ServerItem != null);
        }


        public void Load(IEnumerable<Data.GearItem> gear, IEnumerable<Data.XpPackItem> xpPacks)
        {
            // ToList makes fresh lists, so later changes to the passed sequences don't reach the
            // inventory; a null argument throws ArgumentNullException.
            _gear = gear.ToList();
            _xpPacks = xpPacks.ToList();
        }

        #region GEAR
        private IEnumerable<Gear> GetGearOfType(Data.WeaponType type)
        {
            // A null type selects all gear; each call builds new Gear objects through GetGear.
            return _gear.Select(item => item.GetGear()).Where(gear => type == null || gear.WeaponType == type);
        }

        public IEnumerable<Gear> GetGearOrderByAscending(Data.WeaponType type)
        {
            // OrderBy is stable, so gear of equal rarity keeps inventory order.
            return GetGearOfType(type).OrderBy(g => (int)g.RarityLevel);
        }

        public IEnumerable<Gear> GetAllGear()
        {
            return _gear.Select(item => item.GetGear());
        }

        public IEnumerable<Gear> GetAllGearOfRarity(Data.RarityLevel rarityLevel)
        {
            return _gear.Select(item => item.GetGear()).Where(g => g.RarityLevel == rarityLevel);
        }

        public Gear GetGear(Data.WeaponType weaponType, Data.RarityLevel rarityLevel)
        {
            var item = _gear.FirstOrDefault(g => g.WeaponType == weaponType && g.Rarity == rarityLevel);

            if (item == null)
            {
                // A miss yields a new Gear of that type and rarity built with 0 instead of null,
                // so callers need no null check.
                return new Gear(weaponType, rarityLevel, 0);
            }

            return item.GetGear();
        }

        public bool CanForge(Data.WeaponType type, Data.RarityLevel level)
        {
            // True when some gear of the same weapon type Id but strictly lower rarity holds at
            // least the upgrade points the target rarity requires. Unlike GetGear, types are
            // compared by Id rather than ==.
            var somethingToFits = GearItems.Any(g => type.Id == g.WeaponType.Id && g.Rarity < level && g.Quantity >= GearUpgradeParameters.GetUpgradePointsRequired(level));
            return somethingToFits;
        }
        #endregion
        #endregion
    }
}
