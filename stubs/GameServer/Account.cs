// Stand-in for the game's server (not the maker's code): what the server keeps of one account, in
// memory: its login, the player's profile (PlayerItem, whose JSON is the profile's Properties), the
// inventory items under their server ids, the events joined, the rewards claimed, the inbox.
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace GameServer
{
    public class Account
    {
        public int Id;
        public string Identifier;
        public string Token;
        public string Nickname;
        public PlayerItem Player;
        public List<CharacterItem> Characters = new List<CharacterItem>();
        public List<GearItem> Gears = new List<GearItem>();
        public List<XpPackItem> XpPacks = new List<XpPackItem>();
        public Dictionary<int, MultiplayerEvent> JoinedEvents = new Dictionary<int, MultiplayerEvent>();
        public HashSet<string> Claims = new HashSet<string>();
        public List<Message> Messages = new List<Message>();
        public string EncounterInProgress;
        /// <summary>The characters that started the last encounter: the crew a win or an automated run gives experience.</summary>
        public List<int> FightingCrew = new List<int>();
        public int EventBattleInProgress;
        private int _nextItemId = 1;

        public ServerProfile Profile
        {
            get { return new ServerProfile { Properties = Newtonsoft.Json.JsonConvert.SerializeObject(Player), Nickname = Nickname }; }
        }

        public List<ServerItem> Inventory
        {
            get { return ServerData.Save(Characters, Gears, XpPacks).ToList(); }
        }

        /// <summary>
        /// Gives a new item its server record.
        /// </summary>
        public T Register<T>(T item) where T : IServerSyncable
        {
            item.ServerItem = new ServerItem { Id = _nextItemId++ };
            return item;
        }

        public static int IdOf(IServerSyncable item)
        {
            return item.ServerItem.Id;
        }

        public CharacterItem Character(int serverId)
        {
            CharacterItem character = Characters.FirstOrDefault(c => IdOf(c) == serverId);
            if (character == null || character.CrewState == CharacterCrewState.Locked)
                throw new Refusal(400, "no such character in the crew");
            return character;
        }
    }
}
