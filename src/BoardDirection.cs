/*
 * Maps a board direction to a 2D unit vector for BoardCell.FacingDirection. UP is (0, -1) and DOWN
 * is (0, 1), so y grows downward. A value outside the enum throws ArgumentException.
 */
using UnityEngine;
using System;

public sealed class BoardDirection
{
    public enum EBoardDirection
    {
        UP,
        DOWN,
        LEFT,
        RIGHT,
        NONE
    }

    private static readonly Vector2 Up = new Vector2(0, -1);
    private static readonly Vector2 Down = new Vector2(0, 1);
    private static readonly Vector2 Left = new Vector2(-1, 0);
    private static readonly Vector2 Right = new Vector2(1, 0);
    private static readonly Vector2 None = new Vector2(0, 0);

    /// <summary>
    /// Returns the shared static vectors. Vector2 is a struct, so each caller gets its own copy.
    /// </summary>
    public static Vector2 ToVector(EBoardDirection direction)
    {
        switch (direction)
        {
            case EBoardDirection.UP:
                return Up;

            case EBoardDirection.DOWN:
                return Down;

            case EBoardDirection.LEFT:
                return Left;

            case EBoardDirection.RIGHT:
                return Right;

            case EBoardDirection.NONE:
                return None;

            default:
                throw new ArgumentException("Invalid board direction.");
        }
    }
}
