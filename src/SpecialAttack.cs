using Lorrorio.SabersEdge.Data;

/// <summary>
/// Animations of the special moves, as set on the animator's ParamSpecialType. That parameter takes
/// the special tile's type id (CharacterComponent sets it from TileType.TypeId), so each value is
/// the id of the tile whose move plays it.
/// </summary>
public enum SpecialAttack
{
    Heal = ETileTypeId.SPECIAL_HEAL,
    InnerEye = ETileTypeId.SPECIAL_INNER_EYE,
    SwordOfCaladglog = ETileTypeId.SPECIAL_LIFE_DRAIN,
}
