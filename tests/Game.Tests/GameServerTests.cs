/*
 * Runs the game's authentication and encounter services, and raw requests through its HTTP layer,
 * against a server process started for each test. Each call answers through a callback, so every
 * test waits with RunFramesUntil until the callback has stored its result. Before any call, the
 * constructor prepares the data directory, engine time, JSON adapter and gateway root URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.JsonNet;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using Xunit;
using static Game.Tests.Frames;

namespace Game.Tests
{
    /// <summary>
    /// The game's services against the game server stand-in (stubs/GameServer), started as a child
    /// process on a free loopback port.
    /// </summary>
    public class GameServerTests : IDisposable
    {
        private readonly ServerProcess _server;
        private readonly string _root;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own server process,
        /// which Dispose ends.
        /// </summary>
        public GameServerTests()
        {
            _server = new ServerProcess("GameServerTests");
            Directory.CreateDirectory(Application.persistentDataPath);
            EngineHost.Reset();
            // The adapter must be in place before Serializer.JsonDecode reads the profile
            // properties in the login test.
            Serializer.SetJsonSerializationAdapter(new Adapter());
            _root = BuildInfo.ServiceAppBasedConnectRootUrl(ServiceId.LorrorioGameGateway, ConfiguredItem.app);
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        [Fact]
        public void AGuestLoginReturnsATokenAndAProfile()
        {
            LoginData login = LogIn();

            Assert.Equal(AuthenticationServiceResult.Success, login.Result);
            Assert.False(string.IsNullOrEmpty(login.ServerAccount.Token));
            Assert.True(login.ServerAccount.Is_new);
            Assert.NotNull(Serializer.JsonDecode<PlayerItem>(login.ServerProfile.Properties).InGameCurrency);
        }

        [Fact]
        public void AnAuthenticatedCallWithoutTheTokenIsRefused()
        {
            // The answer is 401 both with no Authorization header at all and with a token the
            // server never issued.
            Assert.Equal(401, Send("/events", HttpMethod.GET, null, null).StatusCode);
            Assert.Equal(401, Send("/events", HttpMethod.GET, "not-issued", null).StatusCode);
        }

        [Fact]
        public void AnEncounterStartWithTooLittleEnergyIsRefused()
        {
            LoginData login = LogIn();
            DataManager.Instance.SetUserProfile(login.ServerAccount, login.ServerAccount.SwrveId);
            MarcoTransfer transfer = GameSerializer.Decode<MarcoTransfer>(File.ReadAllBytes("Assets/StreamingAssets/AssetBundles/data/MarcoTransfer.bin.txt"), SerializationFormat.ThriftBinary);
            // The cheapest encounter that costs any energy empties the energy in the fewest
            // starts.
            Encounter encounter = transfer.Components.Encounters.Where(e => e.EnergyCost > 0).OrderBy(e => e.EnergyCost).First();
            var start = new ServiceRequestEncounterStart { Id = encounter.Id, Type = encounter.Type, CharacterIds = new List<int>() };

            // Spend the energy, one start at a time, until the server has none left for it.
            int status = 200;
            // Loops while starts succeed. The cap of 1000 ends the loop if the server never
            // refuses; otherwise status keeps the first answer other than 200.
            for (int i = 0; i < 1000 && status == 200; i++)
            {
                status = Send("/encounters/start", HttpMethod.POST, login.ServerAccount.Token, start).StatusCode;
            }
            Assert.Equal(406, status);

            // After the raw 406, the game's own EncounterService must turn the same refusal into
            // NotEnoughCurrency for its callback.
            EncounterServiceResult? result = null;
            ((IEncounterService)new EncounterService()).StartEncounter(encounter, new List<Character>(), r => result = r);
            RunFramesUntil(() => result.HasValue);

            Assert.Equal(EncounterServiceResult.NotEnoughCurrency, result);
        }

        private static LoginData LogIn()
        {
            // LoginData is a value type, so the nullable wrapper marks whether the callback has
            // run.
            LoginData? login = null;
            ((IAuthenticationService)new AuthenticationService()).LoginAsGuest(l => login = l);
            RunFramesUntil(() => login.HasValue);
            return login.Value;
        }

        /// <summary>
        /// A request through the game's own HTTP layer and serializer, as the services send it.
        /// </summary>
        private IHttpRequest Send(string path, HttpMethod method, string token, Thrift.Protocol.TBase body)
        {
            var headers = new Dictionary<string, string> { { "Accept", "application/x-thrift" }, { "Content-Type", "application/x-thrift" } };
            if (token != null)
            {
                // A null token sends no Authorization header, which is the first 401 case above.
                headers["Authorization"] = "Bearer " + token;
            }
            // GET calls pass a null body and send no payload.
            byte[] bytes = body == null ? null : GameSerializer.Encode(body, SerializationFormat.ThriftBinary);
            IHttpRequest request = new HttpFactory().CreateSecure(_root + path, method, headers, bytes, 10000);
            bool done = false;
            request.Send(r => done = true);
            RunFramesUntil(() => done);
            // The request itself is returned so that callers can read its StatusCode.
            return request;
        }
    }
}
