/*
 * Declares fixed string values in six static classes of string fields: resource currencies,
 * categories, subcategories, outcomes, a two-value first-dimension set and a yes/no pair. Nothing
 * here computes anything; callers pass these fields wherever the matching string is needed, so the
 * same spelling is reused everywhere. Each value is a static readonly string rather than a const,
 * so it is read at run time and cannot be used as a switch case label, an attribute argument or a
 * default parameter value. Most values match their field names, but several do not, and callers
 * receive the string, not the field name.
 */
namespace Lorrorio.SabersEdge.Analytics
{
    /// <summary>
    /// Currency names, each equal to its field name; renaming a field here without touching its
    /// string leaves the value callers receive unchanged.
    /// </summary>
    public static class ResourceCurrencies
    {
        public static readonly string Doubloons = "Doubloons";
        public static readonly string Stones = "Stones";
        public static readonly string Keys1 = "Keys1";
        public static readonly string Energy = "Energy";
        public static readonly string Keys2 = "Keys2";
        public static readonly string Keys3 = "Keys3";
    }

    /// <summary>
    /// Top-level category strings; every value matches its field name except XpPack.
    /// </summary>
    public static class DesignCategory
    {
        public static readonly string Ascend = "Ascend";
        public static readonly string Character = "Character";
        public static readonly string CharacterScreen = "CharacterScreen";
        public static readonly string Encounter = "Encounter";
        public static readonly string EnergySpent = "EnergySpent";
        public static readonly string Forge = "Forge";
        public static readonly string Gacha = "Gacha";
        public static readonly string Gameplay = "Gameplay";
        public static readonly string Multiplayer = "Multiplayer";
        public static readonly string Player = "Player";
        public static readonly string Popup = "Popup";
        public static readonly string Prefight = "Prefight";
        public static readonly string Promotions = "Promotions";
        public static readonly string Purchase = "Purchase";
        public static readonly string Session = "Session";
        public static readonly string SessionDuration = "SessionDuration";
        public static readonly string Social = "Social";
        public static readonly string Tutorial = "Tutorial";
        public static readonly string UI = "UI";
        /// <summary>
        /// The field name is singular but its value is the plural "XpPacks", so anything compared
        /// against the literal must use the plural form.
        /// </summary>
        public static readonly string XpPack = "XpPacks";
    }
    /// <summary>
    /// Subcategory strings, the largest group; DoubloonsExchange, LevelDifferential,
    /// LevelDifferentialFromCap, Moves, RateMe and StonesExchange carry values unlike their names,
    /// so check the string itself before matching it against recorded data.
    /// </summary>
    public static class DesignSubCategory
    {
        public static readonly string FirstAppStart = "FirstAppStart";
        public static readonly string Action = "Action";
        public static readonly string Banner = "Banner";
        public static readonly string ChainLengthAvg = "ChainLengthAvg";
        public static readonly string ChangedTarget = "ChangedTarget";
        public static readonly string CharacterChange = "CharacterChange";
        public static readonly string Chapter = "Chapter";
        public static readonly string Closed = "Closed";
        public static readonly string Combos = "Combos";
        public static readonly string ContinueScreen = "ContinueScreen";
        public static readonly string Crew = "Crew";
        public static readonly string CurrencyEarned = "CurrencyEarned";
        public static readonly string DailyReward = "DailyReward";
        public static readonly string Difficulty = "Difficulty";
        /// <summary>
        /// The value has an underscore-separated form unrelated to the field name and is kept
        /// exactly as written.
        /// </summary>
        public static readonly string DoubloonsExchange = "Convert_SS_to_DB";
        public static readonly string Duplicate = "Duplicate";
        public static readonly string EquipItem = "EquipItem";
        public static readonly string EquipBest = "EquipBest";
        public static readonly string GachaPack = "GachaPack";
        public static readonly string GachaResult = "GachaResult";
        public static readonly string Language = "Language";
        /// <summary>
        /// Shortened value; this field and the next share the "LevelDiff" prefix, so the two
        /// strings differ only in their suffix.
        /// </summary>
        public static readonly string LevelDifferential = "LevelDiff";
        public static readonly string LevelDifferentialFromCap = "LevelDiffFromCapped";
        public static readonly string PlayerLevel = "PlayerLevel";
        public static readonly string PartyPower = "PartyPower";
        public static readonly string Room = "Room";
        public static readonly string Loading = "Loading";
        public static readonly string Materials = "Materials";
        public static readonly string MoveButton = "MoveButton";
        /// <summary>
        /// The value carries an "Nb" prefix that the field name lacks.
        /// </summary>
        public static readonly string Moves = "NbMoves";
        public static readonly string Moved = "Moved";
        public static readonly string Name = "Name";
        public static readonly string Opened = "Opened";
        public static readonly string Replay = "Replay";
        public static readonly string Rarity = "Rarity";
        /// <summary>
        /// Field and value differ: RateMe yields "RateApp".
        /// </summary>
        public static readonly string RateMe = "RateApp";
        public static readonly string Result = "Result";
        public static readonly string Reward = "Reward";
        public static readonly string RewardType = "RewardType";
        public static readonly string ReputationEarned = "ReputationEarned";
        /// <summary>
        /// From here through SideZitlamina each value repeats its field name exactly, and all but
        /// this first one share a "Side" prefix followed by a name.
        /// </summary>
        public static readonly string SideQuestFamily ="SideQuestFamily";
        public static readonly string SideAelius ="SideAelius";
        public static readonly string SideBarry ="SideBarry";
        public static readonly string SideBBM ="SideBBM";
        public static readonly string SideDecidania ="SideDecidania";
        public static readonly string SideGinger ="SideGinger";
        public static readonly string SideKetzal ="SideKetzal";
        public static readonly string SideMorgan ="SideMorgan";
        public static readonly string SideRedda ="SideRedda";
        public static readonly string SideTavarus ="SideTavarus";
        public static readonly string SideTepak ="SideTepak";
        public static readonly string SideXuco ="SideXuco";
        public static readonly string SideZemyn ="SideZemyn";
        public static readonly string SideZitlamina ="SideZitlamina";
        public static readonly string SoulstonesEarned = "SoulstonesEarned";
        public static readonly string SpecialTilesSoftCurrency = "SpecialTilesSoftCurrency";
        public static readonly string SpecialTilesHardCurrency = "SpecialTilesHardCurrency";
        public static readonly string SpecialTilesHealing = "SpecialTilesHealing";
        public static readonly string SpecialTilesExtraTurn = "SpecialTilesExtraTurn";
        public static readonly string Summary = "Summary";
        public static readonly string Duration = "Duration";
        public static readonly string Turns = "Turns";
        public static readonly string Type = "Type";
        /// <summary>
        /// Like DoubloonsExchange, the value is an underscore-separated string rather than the
        /// field name.
        /// </summary>
        public static readonly string StonesExchange = "BuyMore_SS";
        public static readonly string Message = "Message";
        public static readonly string Messages = "Messages";
        public static readonly string WeaponType = "WeaponType";
        public static readonly string World = "World";
        public static readonly string Earned = "Earned";
        public static readonly string Spent = "Spent";
        public static readonly string Location = "Location";
        public static readonly string TransactionLocation = "TransactionLocation";
    }
    /// <summary>
    /// Outcome strings; each value equals its field name.
    /// </summary>
    public static class DesignOutcome
    {
        public static readonly string Cancelled = "Cancelled";
        public static readonly string Clicked = "Clicked";
        public static readonly string Count = "Count";
        public static readonly string Died = "Died";
        public static readonly string End = "End";
        public static readonly string Fail = "Fail";
        public static readonly string Fight = "Fight";
        public static readonly string LevelUp = "LevelUp";
        public static readonly string Lost = "Lost";
        public static readonly string Outcome = "Outcome";
        public static readonly string Retreat = "Retreat";
        public static readonly string Start = "Start";
        public static readonly string Success = "Success";
        public static readonly string Unlock = "Unlock";
        public static readonly string View = "View";
        public static readonly string Won = "Won";
    }
    /// <summary>
    /// Only two values, each equal to its field name.
    /// </summary>
    public static class FirstDimensions
    {
        public static readonly string Guest = "Guest";
        public static readonly string Facebook = "Facebook";
    }
    /// <summary>
    /// Unlike the other groups, these values are upper case, so "Yes" and "YES" are different
    /// strings under an ordinal comparison.
    /// </summary>
    public static class YN
    {
        public static readonly string Yes = "YES";
        public static readonly string No = "NO";
    }
}
