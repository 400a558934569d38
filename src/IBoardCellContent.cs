/// <summary>
/// Anything a BoardCell can hold as its Content (the fighters' CharacterComponent).
/// </summary>
public interface IBoardCellContent
{
}
