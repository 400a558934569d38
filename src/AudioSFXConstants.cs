using UnityEngine;

/// <summary>
/// Audio SFX Constant
/// List of literal Sound effects 
/// This constants are for scripting use
/// </summary>
public static class AudioSFXConstants
{
    #region Combo
    /// <summary>
    /// Each value here must match a sound group name in the audio scene exactly, including case.
    /// </summary>
    public const string COMBO_FX = "Combo_Fx";
    public const string COMBO_FLAMES = "Combo_Flames";
    #endregion

    #region Fight
    public const string DEFENSE_START = "Defense_Start";
    #endregion

    #region Grid

    #region Tile
    /// <summary>
    /// Fighter focus value for a tile
    /// </summary>
    public const string TILE_FOCUS = "Tile_Focus";

    /// <summary>
    /// Fight, the tile is shattered
    /// </summary>
    public const string TILE_SHATTER = "Tile_Shatter";

    /// <summary>
    /// Delivery, crystals are consumed by an exotic
    /// </summary>
    public const string TILE_CONSUME_EXOTIC = "Tile_Consume_Exotic";

    /// <summary>
    /// Connection, the player did a combo !
    /// </summary>
    public const string TILE_COMBO = "Tile_Combo";
    /// <summary>
    /// Three variants of the unlock sound; callers pick one by index, so valid indices are 0 to 2.
    /// </summary>
    public static readonly string [] SFX_UnlockUpgrade = {"SFX_UnlockUpgrade_A","SFX_UnlockUpgrade_B","SFX_UnlockUpgrade_C"};
    /// <summary>
    /// Static readonly rather than const, so the value is read at run time and not copied into
    /// callers at build time.
    /// </summary>
    public static readonly string SFX_Skill_Increase = "SFX_SkillIncrease";
    public static readonly string PAGE_NEXT_01 = "PageNext_01";
    public static readonly string PAGE_NEXT_02 = "PageNext_02";
    /// <summary>
    /// Connection, the player connects 2 identical tiles
    /// </summary>
    public const string TILE_CONNECT = "Tile_Connect";

    /// <summary>
    /// Connection, crystals are consumed
    /// </summary>
    public const string TILE_CONSUME = "Tile_Consume";
    /// <summary>
    /// Separate cue from TILE_CONSUME; the suffix is part of the group name, not a variation index.
    /// </summary>
    public const string TILE_CONSUME_0 = "Tile_Consume_0";

    /// <summary>
    /// Connection, connection above 6 crystals, get more crystals !
    /// </summary>
    public const string TILE_REINFORCEMENT = "Tile_Reinforcement";

    /// <summary>
    /// Connection, connection of an exotic
    /// </summary>
    public const string TILE_EXOTIC = "Tile_Exotic";

    /// <summary>
    /// Connection, connection of an exotic, heal choosen
    /// </summary>
    public const string TILE_EXOTIC_HEAL = "Tile_Exotic_Heal";

    /// <summary>
    /// Connection, connection of an exotic, extra action choosen
    /// </summary>
    public const string TILE_EXOTIC_EXTRA_ACTION = "Tile_Exotic_ExtraAction";

    /// <summary>
    /// Connection, connection of an exotic, extra Doubloons
    /// </summary>
    public const string TILE_EXOTIC_EXTRA_DOUBLOONS = "Tile_Exotic_ExtraDoubloons";

    /// <summary>
    /// Connection, connection of an exotic, extra Focus
    /// </summary>
    public const string TILE_EXOTIC_EXTRA_STONES = "Tile_Exotic_ExtraStones";
    #endregion

    #region Reinforcement
    /// <summary>
    /// Reinforcement has been created and is moving to its destination tile
    /// </summary>
    public const string REINFORCEMENT_JOIN = "Reinforcement_Join";

    #endregion
    #region Victory
    /// <summary>
    /// Victory start intro of the next level
    /// </summary>
    public const string VICTORY_INTRO = "Victory_Intro";
    #endregion

    #region Level Intro
    /// <summary>
    /// Grid intro start (site is in place, wait before gem apear)
    /// </summary>
    public const string GRID_INTRO_START = "Grid_Intro_Start";

    /// <summary>
    /// Grid when the gem starts showing up, SFX
    /// </summary>
    public const string GRID_INTRO_GEM = "Grid_Intro_Gem";

    /// <summary>
    /// Grid Disc rotation during level intro
    /// </summary>
    public const string GRID_ROTATE = "Grid_Rotate";

    /// <summary>
    /// Grid intro final state, ready to play
    /// </summary>
    public const string GRID_INTRO_END = "Grid_Intro_End";
    #endregion

    #region Actions
    /// <summary>
    /// Grid Action (Boat, Trap...)
    /// </summary>
    public const string GRID_ACTION = "Grid_Action";
    #endregion

    #endregion

    /// <summary>
    /// Not a sound name: this is the parameter name used when passing a clip id as an argument.
    /// </summary>
    public const string CLIP_ID = "clipId";

    /// <summary>
    /// Character sound names; the hit cue is chosen by character type, with the boss using its own
    /// group.
    /// </summary>
    public const string CHARACTER_MOVE_STEPS = "Move_Footsteps";
    public const string CHARACTER_HIT_FEMALE = "Hit_female";
    public const string CHARACTER_HIT_MALE = "Hit_male";
    public const string CHARACTER_HIT_BOSS = "Hit_empire_boss";

    public const string SWOOSH = "Swoosh";

    public const string PRE_FIGHT = "Pre_Fight";

    /// <summary>
    /// Generic tap sound shared by popups.
    /// </summary>
    public const string POPUP_TAP = "Tap";

    /// <summary>
    /// Used when the daily reward stamps appears
    /// </summary>
    public const string DAILY_REWARD_STAMP = "Fusion_Completed";
}
