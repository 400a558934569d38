/// <summary>
/// The kind of a board square: the back and front rows of each side, the no-man's-land between
/// them, and the reinforcement bench seats. Null stands for any type in cell queries.
/// </summary>
public enum EBoardCellType
{
    Null,
    RegularFront,
    RegularBack,
    NoMansLand,
    Bench,
}
