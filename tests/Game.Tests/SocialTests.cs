using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Host;
using Lorrorio.Localization;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Social;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using Xunit;
using static Game.Tests.Frames;

namespace Game.Tests
{
    /// <summary>
    /// A new guest on the world map, as host/ runs the game against the game server stand-in (a child
    /// process): its first start into the harbour fight, won, then the game's next start on the world map.
    /// </summary>
    public class WorldFixture : IDisposable
    {
        private readonly ServerProcess _server;

        public WorldFixture()
        {
            _server = new ServerProcess("SocialTests");
            Root = BuildInfo.ServiceAppBasedConnectRootUrl(ServiceId.LorrorioGameGateway, ConfiguredItem.app);
            Frames.FirstRunToWorldMap();
        }

        public string Root { get; private set; }

        public void Dispose()
        {
            _server.Dispose();
        }
    }

    /// <summary>
    /// The multiplayer events (join, matchmaking, battles) and nickname, the settings and Facebook account, each driven through its own views, controllers and services on the world map of
    /// WorldFixture.
    /// </summary>
    public class SocialTests : IClassFixture<WorldFixture>
    {
        private readonly WorldFixture _world;

        public SocialTests(WorldFixture world)
        {
            _world = world;
        }

        private static Player Player
        {
            get { return DataManager.Instance.CurrentPlayer; }
        }

        [Fact]
        public void ANicknameChosenInTheNamePopupIsKeptByTheServerAndThePlayer()
        {
            string name = UniqueName();
            UIPopupNameCreation popup = NamePopup(name);
            bool done = false;
            popup.DoneEvent.AddListener(() => done = true);

            popup.OnSelectNameClicked();
            RunUntil(() => done);

            Assert.True(done);
            Assert.Equal(name, Player.Nickname);
            Assert.False(Field<GameObject>(popup, "_root").activeSelf);
            // The server holds it now: another player can't take it.
            Assert.Equal(HttpStatusCode.Conflict, OtherPlayerTakes(name));
        }

        [Fact]
        public void ANicknameAnotherPlayerHoldsIsRefusedAndCannotBeResentUnchangedNorEmptyNorTooShort()
        {
            string name = UniqueName();
            Assert.Equal(HttpStatusCode.OK, OtherPlayerTakes(name));
            string before = Player.Nickname;
            UIPopupNameCreation popup = NamePopup(name);
            UILabel error = Field<UILabel>(popup, "_labelError");

            popup.OnSelectNameClicked();
            RunUntil(() => error.gameObject.activeSelf);
            RunUntil(() => false, 2);

            Assert.Equal(Localization.GetString("UI_Username_Error_Unique"), error.text);
            Assert.Equal(before, Player.Nickname);
            Assert.True(Field<GameObject>(popup, "_root").activeSelf);
            Assert.False(Field<UIButton>(popup, "_button").isEnabled);
            // An empty name can't be sent either, nor one too short typed after a free one.
            Field<UIInput>(popup, "_nameInput").value = string.Empty;
            RunUntil(() => false, 2);
            Assert.False(Field<UIButton>(popup, "_button").isEnabled);
            Field<UIInput>(popup, "_nameInput").value = UniqueName();
            RunUntil(() => false, 2);
            Field<UIInput>(popup, "_nameInput").value = "Ann";
            RunUntil(() => false, 2);
            Assert.Equal(Localization.GetString("UI_Username_Error_Length"), error.text);
            Assert.False(Field<UIButton>(popup, "_button").isEnabled);
            popup.Close();
        }

        [Fact]
        public void JoiningAnEventTheServerIsNotRunningAnswersWithNoEvent()
        {
            var unknown = new MultiplayerEvent { Id = 9999, EventId = "Unknown" };
            var events = new List<MultiplayerEvent> { unknown };
            bool answered = false;
            MultiplayerEvent joined = unknown;

            MultiplayerEventJoiner.JoinEvent(unknown, events, true, e =>
            {
                answered = true;
                joined = e;
            });
            RunUntil(() => answered);

            Assert.True(answered);
            Assert.Null(joined);
            Assert.Same(unknown, events.Single());
        }

        [Fact]
        public void TheEventsBoatMatchesAPlayerInTheEventAndItsBattleIsPlayedOnTheServer()
        {
            // Another player, with the starter crew, joins the week's event (the boot joined this player to it).
            string name = UniqueName();
            string other = OtherPlayer();
            Assert.Equal(HttpStatusCode.OK, Send(other, HttpMethod.Put, "/player/nickname", new ServiceRequestSetNickname { Nickname = name }).StatusCode);
            RunUntil(() => Boat.MultiplayerEvent.IsJoined);
            Assert.True(Boat.MultiplayerEvent.IsJoined);
            Assert.Equal(HttpStatusCode.OK, Send(other, HttpMethod.Post, "/multiplayer/events/join", new ServiceRequestMultiplayerJoinEvent { Event_id = Boat.MultiplayerEvent.Id }).StatusCode);

            int energy = Player.Inventory.Currency.Energy;
            (Encounter battle, EncounterEndResult ended) = FightTheEventsBattle(o => o.Name == name);

            Assert.Equal(name, battle.MultiplayerOpponent.Name);
            Assert.Equal(new[] { "Captain", "Gunner" }, battle.Enemies.Select(e => e.Character.Name).OrderBy(n => n));
            Assert.Equal(energy - Boat.MultiplayerEvent.Data.Costs[0].Cost.Energy, Player.Inventory.Currency.Energy);
            Assert.Equal(1, ended.MultiplayerInfos.Score);
            Assert.Equal(0, ended.MultiplayerInfos.Rank);
        }

        // Two games started with their own data folders against one server of their own (one after the other in this
        // process, the engine being one game per process): two accounts, each meeting the other's crew in the week's
        // event and fighting it. Then this class's game again, against its server.
        [Fact]
        public void TwoGamesWithTheirOwnDataFoldersAreTwoPlayersWhoMeetAndFightEachOthersCrew()
        {
            string folder = Environment.GetEnvironmentVariable(Application.PersistentDataPathVariable);
            string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            try
            {
                using (new ServerProcess("SocialTests"))
                {
                    string own = Environment.GetEnvironmentVariable(Application.PersistentDataPathVariable);
                    int first = StartANewGame(own + "-first");
                    int second = StartANewGame(own + "-second");
                    Assert.NotEqual(first, second);
                    Assert.Equal(first, FightTheEventsBattle(o => o.AccountId == first).Battle.MultiplayerOpponent.AccountId);

                    Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, own + "-first");
                    Frames.StartToWorldMap();
                    Assert.Equal(first, DataManager.Instance.Account.Account_id);
                    Encounter battle = FightTheEventsBattle(o => o.AccountId == second).Battle;
                    Assert.Equal(new[] { "Captain", "Gunner" }, battle.Enemies.Select(e => e.Character.Name).OrderBy(n => n));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, folder);
                Environment.SetEnvironmentVariable("GAME_SERVER_PORT", port);
                BuildInfo.RefreshConfiguration().MoveNext();
                Frames.StartToWorldMap();
            }
        }

        // The Facebook popup's login button signs in through the options' Facebook part; the sign-in stand-in refuses, and
        // the refusal offers a retry, which tries again and shows the next refusal, each retry starting one login.
        [Fact]
        public void AFacebookLoginFacebookRefusesOffersARetryAndKeepsTheGuestAccount()
        {
            UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
            GameObject shown = Field<GameObject>(popup, "_root");
            // The options offer a guest the Facebook login.
            UISocialComponent social = UnityEngine.Object.FindObjectOfType<UISocialComponent>();
            Assert.True(social.FacebookLoginButton.activeSelf);
            Assert.False(social.FacebookLogoutButton.activeSelf);

            UnityEngine.Object.FindObjectOfType<UIFacebookLoginPopupComponent>().OnFacebookLoginClicked();

            Assert.True(shown.activeSelf);
            Assert.Equal("Login failed", Field<UILabel>(popup, "_titleLabel").text);
            Assert.True(Field<GameObject>(popup, "_centerButton").activeSelf);
            Assert.False(Field<GameObject>(popup, "_blocker").activeSelf);
            for (int retry = 0; retry < 3; retry++)
            {
                popup.OnCenterButtonClick();
            }
            // Each retry's refusal offers the next retry once: a tap starts one login.
            Assert.Single(Field<Action>(popup, "CenterButtonClicked").GetInvocationList());
            Assert.True(shown.activeSelf);
            Assert.Equal("Login failed", Field<UILabel>(popup, "_titleLabel").text);
            Assert.Equal(Platform.Local, DataManager.Instance.CurrentPlatform);
        }

        [Fact]
        public void SettingsToggleMusicAndSoundAndKeepThemOnClose()
        {
            UIGameOptionsComponent options = RegisterComponent.GetComponent<UIGameOptionsComponent>("GameOptions");
            bool music = Player.Tracking.MusicActivated;
            bool sfx = Player.Tracking.SFXActivated;

            options.OnOpen();
            options.OnMusicButtonClicked();
            options.OnSFXButtonClicked();
            Assert.Equal(music, MasterAudio.PlaylistsMuted);
            Assert.Equal(sfx, MasterAudio.MixerMuted);
            Assert.Equal(music, Player.Tracking.MusicActivated);
            options.OnClose();

            Assert.Equal(!music, Player.Tracking.MusicActivated);
            Assert.Equal(!sfx, Player.Tracking.SFXActivated);
            options.OnOpen();
            options.OnMusicButtonClicked();
            options.OnSFXButtonClicked();
            options.OnClose();
        }

        /// <summary>
        /// A new game started with the given data folder: its first run up to the world map, once the world boot has
        /// joined the player to the week's event; gives the player's account id.
        /// </summary>
        private static int StartANewGame(string folder)
        {
            Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, folder);
            Frames.FirstRunToWorldMap();
            RunUntil(() => Boat.MultiplayerEvent.IsJoined);
            Assert.True(Boat.MultiplayerEvent.IsJoined);
            return DataManager.Instance.Account.Account_id;
        }

        private static WorldEntityMultiplayer Boat
        {
            get { return RegisterComponent.GetComponent<WorldDataComponent>("WorldData").Entities.OfType<WorldEntityMultiplayer>().First(); }
        }

        /// <summary>
        /// The boat opens the event; matchmaking lists the opponent's crew, whose fight opens the prefight; the battle
        /// played as the prefight's Fight button starts it (for the event's battle cost) and the fight's end reports it
        /// won.
        /// </summary>
        private static (Encounter Battle, EncounterEndResult Ended) FightTheEventsBattle(Func<MatchmakingOpponent, bool> opponent)
        {
            Boat.OnEntityClicked();
            UIMultiplayerEventView view = RegisterComponent.GetComponent<UIMultiplayerEventView>("MultiplayerEventView");
            Func<UIMultiplayerFightCellView> cell = () => Field<List<UIMultiplayerFightCellView>>(view, "_fightCells").FirstOrDefault(c => opponent(Field<MatchmakingOpponent>(c, "_opponent")));
            RunUntil(() => cell() != null);
            cell().OnFightButtonClicked();
            Encounter battle = Field<Encounter>(RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel"), "_encounter");

            EncounterServiceResult? started = null;
            ServiceLocator.Get<IEncounterService>().StartMultiplayerEncounter(battle, Player.Crew.ActiveCharacters, r => started = r);
            RunUntil(() => started.HasValue);
            EncounterEndResult ended = null;
            ServiceLocator.Get<IEncounterService>().EndMultiplayerEncounter(battle, true, new Currency(0, 0, 0), (r, result) => ended = result);
            RunUntil(() => ended != null);
            Assert.Equal(EncounterServiceResult.Success, started);
            Assert.NotNull(ended);
            return (battle, ended);
        }

        /// <summary>
        /// The world's name popup opened, with the name typed in and its checks run for a frame.
        /// </summary>
        private static UIPopupNameCreation NamePopup(string name)
        {
            UIPopupNameCreation popup = RegisterComponent.GetComponent<UIPopupNameCreation>("NameCreation");
            popup.Open();
            Field<UIInput>(popup, "_nameInput").value = name;
            RunUntil(() => false, 2);
            Assert.True(Field<UIButton>(popup, "_button").isEnabled);
            return popup;
        }

        private static string UniqueName()
        {
            return "Anne" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Another guest logs in and asks the server for this nickname, over the wire.
        /// </summary>
        private HttpStatusCode OtherPlayerTakes(string nickname)
        {
            return Send(OtherPlayer(), HttpMethod.Put, "/player/nickname", new ServiceRequestSetNickname { Nickname = nickname }).StatusCode;
        }

        /// <summary>
        /// Another guest logs in over the wire; gives its token.
        /// </summary>
        internal static string OtherPlayer()
        {
            var init = new ServiceRequestInit
            {
                Identifier = Guid.NewGuid().ToString(),
                Platform = "Android",
                Application_id = BuildInfo.ServiceDataValueAsString(ServiceId.LorrorioGameGateway, ConfiguredItem.app, "AppId"),
                SwrveUserId = "other"
            };
            HttpResponseMessage login = Send(null, HttpMethod.Post, "/player/init", init);
            return GameSerializer.Decode<ServiceResponseInit>(login.Content.ReadAsByteArrayAsync().Result, SerializationFormat.ThriftBinary).Account.Token;
        }

        internal static HttpResponseMessage Send(string token, HttpMethod method, string path, Thrift.Protocol.TBase body)
        {
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(method, BuildInfo.ServiceAppBasedConnectRootUrl(ServiceId.LorrorioGameGateway, ConfiguredItem.app) + path);
                request.Content = new ByteArrayContent(GameSerializer.Encode(body, SerializationFormat.ThriftBinary));
                request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-thrift");
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/x-thrift"));
                if (token != null)
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }
                HttpResponseMessage response = client.Send(request);
                response.Content.LoadIntoBufferAsync().Wait();
                return response;
            }
        }
    }
}
