using UnityEngine;

/// <summary>
/// One cell of a hex grid, as HexMesh reads it.
/// </summary>
public class HexCell : MonoBehaviour
{
    /// <summary>
    /// -1 marks a cell with no geometry.
    /// </summary>
    public float height;

    /// <summary>
    /// Neighbour i is across the edge from corner i to corner i + 1: 0 north-east, 1 east,
    /// 2 south-east, 3 south-west, 4 west, 5 north-west; null past the grid's edge.
    /// </summary>
    public HexCell[] neighbours = new HexCell[6];
}
