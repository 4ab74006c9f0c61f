using UnityEngine;

/// <summary>
/// Unit square: the inner radius is 0.5, and the outer radius 0.70710677 is 0.5·√2, the distance
/// from the centre to a corner.
/// </summary>
public static class SquareMetrics
{
    public const float outerRadius = 0.70710677f;
    public const float innerRadius = 0.5f;

    /// <summary>
    /// Corners go clockwise as seen from above, starting at the +x,+y corner.
    /// </summary>
    public static Vector2[] corners = {
        new Vector2(innerRadius, innerRadius),
        new Vector2(innerRadius, -innerRadius),
        new Vector2(-innerRadius, -innerRadius),
        new Vector2(-innerRadius, innerRadius)
    };
}

/// <summary>
/// The triangle corners are one apex at +outerRadius and two base points at -outerRadius/2 on
/// either side.
/// </summary>
public static class TriMetrics
{
    public const float outerRadius = 1.2247449f;
    public const float innerRadius = 1f;

    public static Vector2[] corners = {
        new Vector2(0f, outerRadius),
        new Vector2(innerRadius, -outerRadius/2),
        new Vector2(-innerRadius, -outerRadius/2)
    };
}

/// <summary>
/// Pointed-top hexagon: the inner radius is 0.5, and the outer radius 0.57735027 is 0.5·2/√3, the
/// distance from the centre to a corner.
/// </summary>
public static class HexMetrics
{
    public const float outerRadius = 0.57735027f;
    public const float innerRadius = 0.5f;

    /// <summary>
    /// Corners go clockwise as seen from above, starting at the top.
    /// </summary>
    public static Vector2[] corners = {
        new Vector2(0f, outerRadius),
        new Vector2(innerRadius, outerRadius/2),
        new Vector2(innerRadius, -outerRadius/2),
        new Vector2(0f, -outerRadius),
        new Vector2(-innerRadius, -outerRadius/2),
        new Vector2(-innerRadius, outerRadius/2)
    };
}
