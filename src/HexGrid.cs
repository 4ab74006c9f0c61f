using UnityEngine;

/// <summary>
/// Builds the BasicGrid scene's grid: reads the grid named in the preferences, lays out its cells
/// and hands them to HexMesh.
/// </summary>
public class HexGrid : MonoBehaviour
{
    public Player player;
    public HexMesh hexMesh;

    private void Start()
    {
        Grid2D grid = new Grid2D();
        grid.Load(this.player.playerPreferences.grid);
        // The project holds mesh code for hex cells only.
        if (grid.type != (int)GridType.hex)
        {
            return;
        }

        // Cell i is row × x + column; odd rows sit half a cell further east.
        HexCell[] cells = new HexCell[grid.x * grid.y];
        for (int i = 0; i < cells.Length; i++)
        {
            int row = i / grid.x;
            int column = i % grid.x;
            cells[i] = new GameObject("cell " + i).AddComponent<HexCell>();
            cells[i].transform.SetParent(this.transform, false);
            cells[i].transform.localPosition = new Vector3((column + row * 0.5f - row / 2) * 2f * HexMetrics.innerRadius, 0f, row * 1.5f * HexMetrics.outerRadius);
            // The first of the cell's corner heights.
            cells[i].height = grid.heightmap[i * grid.type];
        }
        for (int i = 0; i < cells.Length; i++)
        {
            int row = i / grid.x;
            int column = i % grid.x;
            int shift = row % 2;
            cells[i].neighbours[0] = this.GetCell(cells, grid, row + 1, column + shift);
            cells[i].neighbours[1] = this.GetCell(cells, grid, row, column + 1);
            cells[i].neighbours[2] = this.GetCell(cells, grid, row - 1, column + shift);
            cells[i].neighbours[3] = this.GetCell(cells, grid, row - 1, column + shift - 1);
            cells[i].neighbours[4] = this.GetCell(cells, grid, row, column - 1);
            cells[i].neighbours[5] = this.GetCell(cells, grid, row + 1, column + shift - 1);
        }

        this.hexMesh.material = this.player.designCatalog.materials[grid.borderMaterial];
        this.hexMesh.StartUp();
        this.hexMesh.Triangulate(cells, this.player.playerPreferences.cellBorderHeight, this.player.playerPreferences.cellBorderTopWidth, this.player.playerPreferences.cellBorderBottomWidth);
    }

    /// <summary>
    /// Null past the grid's edge.
    /// </summary>
    private HexCell GetCell(HexCell[] cells, Grid2D grid, int row, int column)
    {
        return row >= 0 && row < grid.y && column >= 0 && column < grid.x ? cells[row * grid.x + column] : null;
    }
}
