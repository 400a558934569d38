/*
 * Bundles an authentication result with the server's account, profile and raw item inventory, and
 * lazily turns those raw values into typed player data. PlayerItem decodes the profile's JSON
 * properties, while Characters, Gears and XpPacks share one inventory parse that fills all three
 * lists together.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Services
{
    public struct LoginData
    {
        public AuthenticationServiceResult Result { get; set; }
        public ServerAccount ServerAccount { get; set; }
        public ServerProfile ServerProfile { get; set; }
        public IEnumerable<ServerItem> ServerItemInventory { get; set; }

        /// <summary>
        /// Null when the profile has no properties text.
        /// </summary>
        public PlayerItem PlayerItem
        {
            get
            {
                LoadProfileData();
                return _profileData;
            }
        }
        public List<CharacterItem> Characters
        {
            get
            {
                LoadInventory();
                // An empty or missing list comes back as a new list, so changes to it are not
                // kept.
                return _characters == null || !_characters.Any() ? new List<CharacterItem>() : _characters;
            }
        }

        public List<GearItem> Gears
        {
            get
            {
                LoadInventory();
                return _gears == null || !_gears.Any() ? new List<GearItem>() : _gears;
            }
        }

        public List<XpPackItem> XpPacks
        {
            get
            {
                LoadInventory();
                return _xpPacks == null || !_xpPacks.Any() ? new List<XpPackItem>() : _xpPacks;
            }
        }

        private PlayerItem _profileData;
        private List<GearItem> _gears;
        private List<CharacterItem> _characters;
        private List<XpPackItem> _xpPacks;

        public string ServerTimeISO { get; set; }

        private void LoadProfileData()
        {
            // Decodes once; later reads reuse the cached item.
            if (_profileData == null && !string.IsNullOrEmpty(ServerProfile.Properties))
            {
                _profileData = Serializer.JsonDecode<PlayerItem>(ServerProfile.Properties);
            }
        }

        /// <summary>
        /// Runs the shared parse whenever any one of the three lists is still null, writing all
        /// three at once.
        /// </summary>
        private void LoadInventory()
        {
            if (_characters == null || _gears == null || _xpPacks == null)
            {
                ServerData.Parse(ServerItemInventory, out _characters, out _gears, out _xpPacks);
            }
        }
    }
}
