/*
 * Drives the grid-start screen. Start fills the type, material and skybox dropdowns from localized
 * names and adds one button per grid file found. A recent-grid button and a grid built from the
 * form both end in LoadGrid. LoadGrid stores the path in the player's preferences, saves them and
 * starts loading the BasicGrid scene behind the load screen. Dropdown values are kept as list
 * positions, so they must match the catalog lists they were built from.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BootVTTUI : MonoBehaviour
{

    public GameObject mainMenu;
    public GameObject loadScreen;
    public TMP_InputField newGridName;
    public TextMeshProUGUI newGridExampleName;
    public List<LocalizedString> ExampleGridNames;
    public TMP_Dropdown newGridType;
    public List<LocalizedString> GridTypes;
    public TMP_InputField newGridX;
    public TMP_InputField newGridY;
    public TMP_Dropdown newGridCellMaterial;
    public TMP_Dropdown newGridBorderMaterial;
    public TMP_Dropdown newGridSkybox;

    public Player player;
    public UnityEngine.UI.Button recentGridButton;
    public Transform recentGrids;

    // Start is called before the first frame update
    void Start()
    {
        //New Grid Type TMP_Dropdown
        newGridType.options.Clear();
        // Option i is GridTypes[i]; CreateNewGrid turns these positions into grid types.
        var options = new List<string>();
        for (int i = 0; i < GridTypes.Count; i++)
        {
            options.Add(GridTypes[i].GetLocalizedString());
        }
        newGridType.AddOptions(options);

        //New Cell Material TMP_Dropdown
        newGridCellMaterial.options.Clear();
        options = new List<string>();
        for (int i = 0; i < player.designCatalog.materialNames.Count; i++)
        {
            options.Add(player.designCatalog.materialNames[i].GetLocalizedString());
        }
        newGridCellMaterial.AddOptions(options);

        //New Border Material TMP_Dropdown
        newGridBorderMaterial.options.Clear();
        // The border dropdown reuses the cell material names, so both dropdowns index the same
        // catalog material list.
        newGridBorderMaterial.AddOptions(options);

        //New Skybox TMP_Dropdown
        newGridSkybox.options.Clear();
        options = new List<string>();
        for (int i = 0; i < player.designCatalog.skyboxNames.Count; i++)
        {
            options.Add(player.designCatalog.skyboxNames[i].GetLocalizedString());
        }
        newGridSkybox.AddOptions(options);

        // Grid files come from the app's own grids folder plus every extra folder listed in the
        // preferences.
        var info = new DirectoryInfo(Application.persistentDataPath + "/grids/");
        var files = info.GetFiles().ToList();
         for (int i = 0; i < player.playerPreferences.paths.Count; i++)
        {
            files.AddRange(new DirectoryInfo(player.playerPreferences.paths[i]).GetFiles().ToList());
        }
        // Ascending write time puts the most recently changed grid's button last.
        var filesOrderedByDate = files.OrderBy(f => f.LastWriteTime);
        // One button per grid file, named with its full path for LoadRecentGrid.
        foreach (var file in filesOrderedByDate)
        {
            Button button = Instantiate(recentGridButton, recentGrids);
            button.name = file.FullName;
            button.GetComponentInChildren<TMP_Text>().text = Path.GetFileNameWithoutExtension(file.Name);
            button.onClick.AddListener(() => LoadRecentGrid(button));
        }
        // With int arguments the upper bound is excluded, so every example name can be picked; the
        // list needs at least one entry.
        newGridExampleName.text = ExampleGridNames[Random.Range(0, ExampleGridNames.Count)].GetLocalizedString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void MainMenu()
    {
        gameObject.SetActive(false);
        mainMenu.SetActive(true);
    }

    public void LoadRecentGrid(UnityEngine.UI.Button button)
    {
        LoadGrid(button.name);
    }

    public void LoadNewGrid()
    {
        Grid2D grid = CreateNewGrid();
        LoadGrid(Application.persistentDataPath + "/grids/" + grid.name + ".tdvtt");
    }

    void LoadGrid(string path)
    {
        // The path is saved before the scene load starts; MainMenuUI hides its reboot button while
        // this value is empty.
        player.playerPreferences.grid = path;
        player.playerPreferences.Save();
        SceneManager.LoadSceneAsync("BasicGrid");
        gameObject.SetActive(false);
        loadScreen.SetActive(true);
    }

    Grid2D CreateNewGrid()
    {
        Grid2D grid = new Grid2D();
        // An empty name field falls back to the example name shown.
        if (newGridName.text != "")
        {
            grid.name = newGridName.text;
        }else
        {
            grid.name = newGridExampleName.text;
        }
        // Dropdown position 0 stores type 0, position 1 triangle, 2 square, and any higher
        // position hex.
        if (newGridType.value == 0)
        {
            grid.type = 0;
        }else if(newGridType.value == 1)
        {
            grid.type = (int)GridType.triangle;
        }
        else if (newGridType.value == 2)
        {
            grid.type = (int)GridType.square;
        }
        else
        {
            grid.type = (int)GridType.hex;
        }
        
        // int.Parse throws on empty or non-numeric X or Y text, so the grid is never saved in that
        // case.
        grid.x = int.Parse(newGridX.text);
        grid.y = int.Parse(newGridY.text);
        // One cell material index per cell: a 3 by 4 grid gets 12 copies of the chosen index.
        grid.cellMaterial = Enumerable.Repeat(newGridCellMaterial.value, grid.x*grid.y).ToList();
        grid.borderMaterial = newGridBorderMaterial.value;
        grid.skybox = newGridSkybox.value;
        // Zero heights, type value times cell count of them, e.g. type value times 12 for a 3 by 4
        // grid.
        grid.heightmap = new List<float>(new float[grid.type*grid.x*grid.y]);
        grid.Save();
        return grid;
    }
}
