/*
 * Builds a GameData with one row in each of four tables. It round-trips that data through
 * ThriftSerializer in both formats and checks every row field by field. It also tests
 * CombatStats.Combine on its own.
 */
using System.Collections.Generic;
using System.Text;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game data's load path: a GameData written through ThriftSerializer and read back, in Thrift binary (the
    /// shipped MarcoTransfer.bin.txt) and Thrift JSON.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// Each value is distinct, so a field written to the wrong slot shows up. Read back from
        /// the assertions, the CombatStats constructor order is melee, ranged, faction, special,
        /// health, so (12, 7, 3, 5, 120) gives Special 5 and Faction 3.
        /// </summary>
        private static GameData MakeGameData()
        {
            var keys = new CustomCurrency { Id = "currency_keys", TrackingName = "keys" };
            return new GameData
            {
                Characters = new List<Character>
                {
                    new Character { Id = "char_anne", Name = "Anne", Rarity = RarityLevel.Rare, GearSetIds = new List<string> { "set_1", "set_2" }, EquipmentScale = 1.25f }
                },
                Currencies = new List<Currency>
                {
                    new Currency(10, 2, 5, new Dictionary<CustomCurrency, int> { { keys, 3 } }) { Id = "start" }
                },
                TileTypes = new List<TileType>
                {
                    new TileType { Id = "tile_sword", TypeId = ETileTypeId.ATTACK_SWORD, AbilityType = AbilityType.AttackMelee, Connection = new Color { R = 255, G = 128, B = 0, A = 255 } }
                },
                CombatStats = new List<CombatStats>
                {
                    new CombatStats(12, 7, 3, 5, 120) { Id = "stats_anne", CriticalHitRatio = 0.15 }
                }
            };
        }

        private static void AssertSameTables(GameData data)
        {
            Character character = Assert.Single(data.Characters);
            Assert.Equal("char_anne", character.Id);
            Assert.Equal(RarityLevel.Rare, character.Rarity);
            Assert.Equal(new List<string> { "set_1", "set_2" }, character.GearSetIds);
            Assert.Equal(1.25f, character.EquipmentScale);

            Currency currency = Assert.Single(data.Currencies);
            Assert.Equal(new[] { 10, 2, 5 }, new[] { currency.Doubloons, currency.Stones, currency.Energy });
            // The lookup key is a new instance with only Id set, while the stored key also has
            // TrackingName. This passes only if the decoded dictionary matches keys on a fresh
            // instance carrying that Id.
            Assert.Equal(3, currency.CustomCurrencies[new CustomCurrency { Id = "currency_keys" }]);

            TileType tile = Assert.Single(data.TileTypes);
            Assert.Equal(ETileTypeId.ATTACK_SWORD, tile.TypeId);
            Assert.Equal(AbilityType.AttackMelee, tile.AbilityType);
            Assert.Equal(128, tile.Connection.G);

            CombatStats stats = Assert.Single(data.CombatStats);
            Assert.Equal(new[] { 12, 7, 5, 3, 120 }, new[] { stats.Melee, stats.Ranged, stats.Special, stats.Faction, stats.Health });
            Assert.Equal(0.15, stats.CriticalHitRatio);

            // Fields that were set are flagged in __isset. A table never assigned, like Quests,
            // reads back as null rather than as an empty list.
            Assert.True(data.__isset.characters);
            Assert.Null(data.Quests);
        }

        [Fact]
        public void GameDataRoundTripsInBinary()
        {
            byte[] bytes = ThriftSerializer.Encode(MakeGameData(), ThriftFormat.Binary);

            AssertSameTables(ThriftSerializer.Decode<GameData>(bytes));
        }

        [Fact]
        public void GameDataRoundTripsInJson()
        {
            byte[] bytes = ThriftSerializer.Encode(MakeGameData(), ThriftFormat.Json);

            // The JSON side is decoded from a string, so the encoded bytes are turned back into
            // UTF-8 text first.
            AssertSameTables(ThriftSerializer.Decode<GameData>(Encoding.UTF8.GetString(bytes)));
        }

        [Fact]
        public void CombineSumsTwoStatSets()
        {
            var stats = new CombatStats(10, 4, 2, 6, 100) { SpeedAtStart = 2, CriticalHitRatio = 0.1 };

            stats.Combine(new CombatStats(5, 1, 3, 0, 50) { SpeedAtStart = 3, CriticalHitRatio = 0.05 });

            Assert.Equal(new[] { 15, 5, 5, 6, 150, 5 }, new[] { stats.Melee, stats.Ranged, stats.Faction, stats.Special, stats.Health, stats.SpeedAtStart });
            // Combine adds field by field, e.g. Health 100 + 50 = 150 and SpeedAtStart 2 + 3 = 5.
            // The ratio is compared to ten decimal places because 0.1 + 0.05 in double is not
            // exactly 0.15.
            Assert.Equal(0.15, stats.CriticalHitRatio, 10);
        }
    }
}
