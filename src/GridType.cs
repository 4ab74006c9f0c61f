/// <summary>
/// Cell shapes by their corner count, so a heightmap of type × x × y holds one height per cell
/// corner.
/// </summary>
public enum GridType
{
    triangle = 3,
    square = 4,
    hex = 6
}
