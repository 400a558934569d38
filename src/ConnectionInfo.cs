/*
 * Records one character's part in a move: tile type, a mutable force, combo flag and multiplier,
 * whether focus was consumed, and four per-category tile counts. Only the character and the tile
 * type are fixed at construction. Every other value is set through properties after creation.
 */
using System;
using Lorrorio.SabersEdge.Data;

public class ConnectionInfo
{
    CharacterComponent _character;
    int _force;
    TileType _type;
    bool _isCombo;
    float _comboBonus;
    bool _consumedFocus;
    
	/// <summary>
	/// Per-category tile counts default to 0 and are set through public setters. Nothing here keeps
	/// them consistent with _type.
	/// </summary>
	int _gridMeleeTilesCount;
	int _gridRangedTilesCount;
	int _gridSpecialTilesCount;
	int _gridDefenseTilesCount;

    public ConnectionInfo( CharacterComponent character, TileType type, int force = 0)
    {
        _character = character;
        _force = force;
        _type = type;
        _isCombo = false;
        // Starts with a neutral multiplier of 1 and IsCombo false, which matches the multiplier
        // ComboInfo uses when a move is not a combo.
        _comboBonus = 1;
    }

    public CharacterComponent CharacterComponent
    {
        get { return _character; }
    }
    public int Force
    {
        get { return _force; }
        set { _force = value; }
    }
    public bool IsCombo
    {
        get { return _isCombo; }
        set { _isCombo = value; }
    }
    public float ComboBonus
    {
        get { return _comboBonus; }
        set { _comboBonus = value; }
    }
    public bool ConsumedFocus
    {
        get { return _consumedFocus; }
        set { _consumedFocus = value; }
    }
    public TileType Type
    {
        get { return _type; }
    }

    public int GridMeleeTilesCount
    {
        get { return _gridMeleeTilesCount; }
        set
        {
            _gridMeleeTilesCount = value;
        }
    }
    public int GridRangedTilesCount
    {
        get { return _gridRangedTilesCount; }
        set
        {
            _gridRangedTilesCount = value;
        }
    }
    public int GridSpecialTilesCount
    {
        get { return _gridSpecialTilesCount; }
        set
        {
            _gridSpecialTilesCount = value;
        }
    }
    public int GridDefenseTilesCount
    {
        get { return _gridDefenseTilesCount; }
        set
        {
            _gridDefenseTilesCount = value;
        }
    }

    public override string ToString()
    {
        // Produces "{character / type / force}"; it dereferences _character, so it throws when the
        // character is null.
        return "{" + _character.ToString() + " / " + _type + " / " + _force + "}";
    }
}
