/*
 * Converts between float Vector2 grid positions and integer Point2 cells by rounding each axis,
 * plus a Manhattan length and an integer equality check.
 */
using System;
using UnityEngine;

/// <summary>
/// 格子坐标（Vector2的整数值）与Point2的换算
/// </summary>
public static class VectorUtil
{
    public static int Ix(Vector2 vector)
    {
        // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
        return (int)Math.Round(vector.x);
    }

    public static int Iy(Vector2 vector)
    {
        return (int)Math.Round(vector.y);
    }

    public static Point2 ToPoint2(Vector2 vector)
    {
        return new Point2(Ix(vector), Iy(vector));
    }

    public static Vector2 ToVector2(Point2 point)
    {
        return new Vector2(point.x, point.y);
    }

    public static float AbsSum(Vector2 vector)
    {
        return Math.Abs(vector.x) + Math.Abs(vector.y);
    }

    public static bool Equals2(Vector2 vector, int x, int y)
    {
        return Ix(vector) == x && Iy(vector) == y;
    }
}
