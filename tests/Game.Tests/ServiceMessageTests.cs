/*
 * Encodes request and response messages with GameSerializer and decodes them again. This is done
 * once in the format the build settings choose and once in each of three explicit formats. Each
 * check confirms that fields, nested objects, lists and maps come back unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The path of every server call: the request is encoded by GameSerializer in the format the
    /// build settings give, read on the other side, and the answer is decoded into its response type.
    /// </summary>
    public class ServiceMessageTests
    {
        /// <summary>
        /// The current directory is process-wide, so it stays set for whatever runs after this
        /// constructor. If no ancestor holds Game.slnx, dir becomes null past the root and the loop
        /// fails with a NullReferenceException.
        /// </summary>
        public ServiceMessageTests()
        {
            // BuildInfo reads its settings from Assets/ relative to the working directory: the repo root.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.slnx")))
            {
                dir = dir.Parent;
            }
            Directory.SetCurrentDirectory(dir.FullName);
        }

        [Fact]
        public void GuestLoginGoesThroughTheConfiguredFormat()
        {
            // As AuthenticationService.LoginAsGuest builds it; no Facebook_token for a guest.
            var request = new ServiceRequestInit
            {
                Identifier = "guest-1",
                Platform = "Android",
                Application_id = "sabersedge",
                TimeZone = "+01:00",
                SwrveUserId = "guest-1",
                Device_identifier = "5e1f"
            };
            // Encoding and decoding both read the format from the build settings, so the pair
            // agrees as long as the setting does not change between them.
            byte[] body = GameSerializer.EncodeWithConfigurableFormat(request);

            var received = GameSerializer.DecodeWithConfigurableFormat<ServiceRequestInit>(body);
            Assert.Equal("guest-1", received.Identifier);
            Assert.Equal("+01:00", received.TimeZone);
            Assert.Equal("5e1f", received.Device_identifier);
            // A field left unset comes back as null, not as an empty string.
            Assert.Null(received.Facebook_token);

            var answer = new ServiceResponseInit
            {
                Account = new ServerAccount { Identifier = "guest-1", Account_id = 42, Token = "t0k", Is_new = true, Type = "guest" },
                Profile = new ServerProfile { Properties = "{\"DailyRewardIndex\":0}", Nickname = "Anne" },
                Inventory = new List<ServerItem> { new ServerItem { Id = 7, Type = "character", Properties = "{}" } },
                DateISO = "2026-12-13T10:00:00Z"
            };
            // The response makes the same round trip, including the nested account, the profile
            // and the item list.
            var init = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseInit>(GameSerializer.EncodeWithConfigurableFormat(answer));

            Assert.Equal(42, init.Account.Account_id);
            Assert.Equal("t0k", init.Account.Token);
            Assert.True(init.Account.Is_new);
            Assert.Equal("{\"DailyRewardIndex\":0}", init.Profile.Properties);
            Assert.Equal(7, Assert.Single(init.Inventory).Id);
            // The date stays a plain string and must come back character for character.
            Assert.Equal("2026-12-13T10:00:00Z", init.DateISO);
        }

        /// <summary>
        /// Runs once per listed format, and each run encodes and decodes with that same format.
        /// </summary>
        [Theory]
        [InlineData(SerializationFormat.ThriftBinary)]
        [InlineData(SerializationFormat.ThriftJson)]
        [InlineData(SerializationFormat.Json)]
        public void StoreUpgradeRequestAndTransactionReadBackInEachFormat(SerializationFormat format)
        {
            var request = new ServiceRequestStoreXpUpgrade
            {
                Character_id = 7,
                Xp_pack_quantities_by_id = new Dictionary<string, int> { { "xp-small", 3 }, { "xp-big", 1 } }
            };
            var received = GameSerializer.Decode<ServiceRequestStoreXpUpgrade>(GameSerializer.Encode(request, format), format);
            Assert.Equal(7, received.Character_id);
            // Map entries are looked up by key, so their order in the encoding does not matter
            // here.
            Assert.Equal(3, received.Xp_pack_quantities_by_id["xp-small"]);
            Assert.Equal(1, received.Xp_pack_quantities_by_id["xp-big"]);

            var answer = new ServiceResponseStoreTransaction
            {
                Profile = new ServerProfile { Properties = "{}" },
                Inventory = new List<ServerItem> { new ServerItem { Id = 7, Type = "character" }, new ServerItem { Id = 9, Type = "xppack" } }
            };
            var transaction = GameSerializer.Decode<ServiceResponseStoreTransaction>(GameSerializer.Encode(answer, format), format);
            Assert.Equal("{}", transaction.Profile.Properties);
            // ConvertAll keeps list order, so this also checks that the inventory's items come
            // back in the order written.
            Assert.Equal(new[] { 7, 9 }, transaction.Inventory.ConvertAll(item => item.Id));
        }
    }
}
