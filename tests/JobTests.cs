/*
 * Runs the program's jobs end to end as xUnit tests: each test starts the program through Host
 * with a list of model names, drives it with text commands such as "click", "set", "hover",
 * "leave", "key", "mouse" and "wait", then checks scenes, components, saved files and
 * PlayerPreferences. The preferences, cursor and quit flag are static and shared, so every test
 * begins by resetting them and pointing the data folder at a fresh temporary directory. Helpers
 * build a grid through the new-grid screen and read back the saved grid file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/JOBS.md, through the example's scenes and commands.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Each test gets its own instance, and so its own empty temporary folder; saved grids and
    /// preferences never carry over between tests.
    /// </summary>
    readonly string data = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Resets static state that an earlier test may have changed, such as a paused cursor or a quit
    /// request, before any Host.Start.
    /// </summary>
    public JobTests()
    {
        Application.persistentDataPath = this.data;
        Application.quitting = false;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    /// <summary>
    /// Sends each command to Host.Command in the order given, so a later command sees the screens
    /// the earlier ones opened.
    /// </summary>
    static void Run(params string[] commands) => commands.ToList().ForEach(Host.Command);

    static T Find<T>(string name) => Host.Find(name).GetComponent<T>();

    static PlayerPreferences Preferences => Find<Player>("Player").playerPreferences;

    /// <summary>
    /// Opens the new-grid screen, fills name, type index and size, applies any extra "set"
    /// commands, then presses Create. Size is passed as text so a non-number such as "three" can be
    /// tried.
    /// </summary>
    static void CreateGrid(string name, int type, string x, string y, params string[] choices) => Run(new[] { "click btnBootVTT", "set newGridName " + name, "set newGridType " + type, "set newGridX " + x, "set newGridY " + y }.Concat(choices).Append("click btnCreate").ToArray());

    /// <summary>
    /// Reads the saved file at data/grids/name.tdvtt into a new Grid2D, so checks see what was
    /// written to disk.
    /// </summary>
    Grid2D SavedGrid(string name)
    {
        Grid2D grid = new Grid2D();
        grid.Load(this.data + "/grids/" + name + ".tdvtt");
        return grid;
    }

    [Fact]
    public void StartUpWritesDefaultsThenKeepsGridVolumesAndPaths()
    {
        Host.Start(new List<string>());
        string json = File.ReadAllText(this.data + "/PlayerPreferences.json");
        // Keys are saved as their KeyCode numbers in lists: W 119, A 97, S 115, D 100, Escape 27
        // and Return 13.
        Assert.Contains("\"forward\":[119],\"left\":[97],\"backward\":[115],\"right\":[100],\"back\":[27],\"enter\":[13]", json);
        // A fresh start has no grid and no paths, and JsonUtility writes the null string as "" and
        // the null list as [].
        Assert.Contains("\"cellBorderHeight\":0.05,\"cellBorderTopWidth\":0.05,\"cellBorderBottomWidth\":0.1,\"paths\":[],\"grid\":\"\",\"command\":\"/\"", json);
        Assert.True(Directory.Exists(this.data + "/grids") && Directory.Exists(this.data + "/models"));

        Preferences.grid = "kept.tdvtt";
        Preferences.musicVolume = 0.5f;
        Preferences.paths.Add(this.data);
        Preferences.titleColour = new Color(1f, 0f, 0f, 1f);
        Preferences.Save();
        // The second start must read the saved file rather than overwrite it with defaults;
        // untouched fields such as forward still hold their defaults.
        Host.Start(new List<string>());
        Assert.Equal("kept.tdvtt", Preferences.grid);
        Assert.Equal(0.5f, Preferences.musicVolume);
        Assert.Equal(new[] { this.data }, Preferences.paths);
        Assert.Equal(new[] { KeyCode.W }, Preferences.forward);
        Assert.Equal(1f, Preferences.titleColour.g);
    }

    [Fact]
    public void MainMenuOpensItsPanelsAndBackReturns()
    {
        Host.Start(new List<string>());
        // With no saved grid there is no reboot button, and the boot button keeps the wider anchor
        // of 0.7; once a grid is saved the boot button shrinks to 0.5 to make room.
        Assert.Null(Host.Find("btnRebootVTT"));
        Assert.Equal(new Vector2(0.7f, 0.7f), Find<RectTransform>("btnBootVTT").anchorMax);
        foreach (string panel in new[] { "bootVTT", "options", "quit" })
        {
            // Builds the button name from the panel name, for example "bootVTT" gives
            // "btnBootVTT".
            Run("click btn" + char.ToUpper(panel[0]) + panel.Substring(1));
            Assert.NotNull(Host.Find(panel));
            Assert.Null(Host.Find("mainMenu"));
            Run("click btnBack");
            Assert.Null(Host.Find(panel));
            Assert.NotNull(Host.Find("mainMenu"));
        }
        Run("click btnLibrary");
        Assert.NotNull(Host.Find("library"));

        Preferences.grid = "saved.tdvtt";
        Preferences.Save();
        Host.Start(new List<string>());
        Assert.NotNull(Host.Find("btnRebootVTT"));
        Assert.Equal(new Vector2(0.5f, 0.7f), Find<RectTransform>("btnBootVTT").anchorMax);
    }

    [Fact]
    public void OptionsOpenEachPanel()
    {
        Host.Start(new List<string>());
        Run("click btnOptions");
        GameObject options = Host.Find("options");
        foreach (string panel in new[] { "Audio", "Visual", "Controls", "Preferences" })
        {
            Run("click btn" + panel);
            // The Audio button's panel is named "audios"; the others use the lowercased button
            // word. Hiding it and showing options again lets the next button be clicked.
            GameObject opened = Host.Find(panel == "Audio" ? "audios" : panel.ToLower());
            Assert.False(options.activeSelf);
            opened.SetActive(false);
            options.SetActive(true);
        }
    }

    [Fact]
    public void ScrollbarsSetTheVolumes()
    {
        Host.Start(new List<string>());
        // Voice is set to 2, but Scrollbar.value clamps to 0..1, so the voice volume ends at 1.
        Run("click btnOptions", "click btnAudio", "set Master 0.25", "set Music 0.5", "set SFX 0.75", "set Voice 2");
        Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1f }, new[] { Preferences.masterVolume, Preferences.musicVolume, Preferences.SFXVolume, Preferences.voiceVolume });
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Host.Start(new List<string>());
        // The first click opens the quit panel; the second presses the button of the same name on
        // that panel.
        Run("click btnQuit", "click btnQuit");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void NewGridScreenFillsItsDropdownsAndAnExampleName()
    {
        Host.Start(new List<string>());
        Run("click btnBootVTT");
        string Options(string name) => string.Join(",", Find<TMP_Dropdown>(name).options.Select(o => o.text));
        Assert.Equal("None,Triangle,Square,Hex", Options("newGridType"));
        Assert.Equal("Stone,Wood,Grass", Options("newGridCellMaterial"));
        Assert.Equal("Stone,Wood,Grass", Options("newGridBorderMaterial"));
        Assert.Equal("Day,Night", Options("newGridSkybox"));
        Assert.Contains(Find<TextMeshProUGUI>("newGridExampleName").text, new[] { "Crypt", "Tavern", "Forest" });
    }

    [Fact]
    public void CreateSavesTheGridOrNothingOnABadSize()
    {
        // Dropdown index i gives grid type types[i], following the option order None, Triangle,
        // Square, Hex.
        int[] types = { 0, 3, 4, 6 };
        for (int i = 0; i < types.Length; i++)
        {
            Host.Start(new List<string>());
            Run("click btnBootVTT");
            // For index 0 the name field is left empty, and the saved grid is expected to take the
            // example name shown on screen.
            string name = i == 0 ? Find<TextMeshProUGUI>("newGridExampleName").text : "grid" + i;
            GameObject loadScreen = Find<BootVTTUI>("bootVTT").loadScreen;
            Run("click btnBack");
            // Captured before Create, so the checks below read the same preferences object the
            // create step wrote to.
            PlayerPreferences preferences = Preferences;
            CreateGrid(i == 0 ? "" : name, i, "3", "2", "set newGridCellMaterial 1", "set newGridBorderMaterial 2", "set newGridSkybox 1");
            Grid2D grid = this.SavedGrid(name);
            Assert.Equal((name, types[i], 3, 2, 2, 1), (grid.name, grid.type, grid.x, grid.y, grid.borderMaterial, grid.skybox));
            // A 3 by 2 grid has 6 cells, each given cell material 1.
            Assert.Equal(Enumerable.Repeat(1, 6), grid.cellMaterial);
            // The heightmap holds type times cells zeros: for Hex, 6 times 6 gives 36 entries.
            Assert.Equal(new float[types[i] * 6], grid.heightmap);
            Assert.Equal(this.data + "/grids/" + name + ".tdvtt", preferences.grid);
            Assert.True(loadScreen.activeSelf);
            Assert.Equal("BasicGrid", SceneManager.GetActiveScene().name);
        }

        Host.Start(new List<string>());
        // "three" is not a number, so nothing is saved, the last grid from the loop (grid3) stays
        // in preferences and the program stays on the new-grid screen in MainMenu.
        CreateGrid("bad", 3, "three", "2");
        Assert.False(File.Exists(this.data + "/grids/bad.tdvtt"));
        Assert.Equal(this.data + "/grids/grid3.tdvtt", Preferences.grid);
        Assert.NotNull(Host.Find("bootVTT"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RecentGridsListOldestFirstAndOpen()
    {
        Host.Start(new List<string>());
        CreateGrid("newer", 3, "1", "1");
        string other = Directory.CreateTempSubdirectory().FullName;
        File.Copy(this.data + "/grids/newer.tdvtt", other + "/older.tdvtt");
        // The copy gets an older write time than the newly created grid, which fixes the expected
        // order of the list.
        File.SetLastWriteTime(other + "/older.tdvtt", new DateTime(2000, 1, 1));
        Host.Start(new List<string>());
        Preferences.paths.Add(other);
        // The wait lets a frame pass so the recent-grids list is built.
        Run("click btnBootVTT", "wait 1");

        Transform[] buttons = Host.Find("recentGrids").transform.Cast<Transform>().ToArray();
        // Buttons are named by full path and ordered oldest first; their labels are the file names
        // without the extension.
        Assert.Equal(new[] { other + "/older.tdvtt", this.data + "/grids/newer.tdvtt" }, buttons.Select(b => b.name));
        Assert.Equal(new[] { "older", "newer" }, buttons.Select(b => b.GetComponentInChildren<TMP_Text>().text));
        Assert.Equal(Find<Player>("Player").designCatalog.buttonLine, buttons[0].GetComponent<Image>().sprite);
        Run("click " + other + "/older.tdvtt", "wait 1");
        Assert.Equal(other + "/older.tdvtt", Preferences.grid);
        // A 1 by 1 grid has a single cell under Grid.
        Assert.Single(Host.Find("Grid").transform.Cast<Transform>());
    }

    [Fact]
    public void HexGridBuildsCellsNeighboursAndMesh()
    {
        Host.Start(new List<string>());
        // Type index 3 is Hex, so the grid has 6 cells.
        CreateGrid("hex", 3, "3", "2");
        Run("wait 1");
        HexCell[] cells = Host.Find("Grid").transform.Cast<Transform>().Select(t => t.GetComponent<HexCell>()).ToArray();
        Assert.Equal(6, cells.Length);
        Assert.Equal(new Vector3(1.5f, 0f, 1.5f * HexMetrics.outerRadius), cells[4].transform.localPosition);
        Assert.Equal(new[] { cells[4], cells[2], null, null, cells[0], cells[3] }, cells[1].neighbours);
        Assert.Equal(new[] { null, cells[5], cells[2], cells[1], cells[3], null }, cells[4].neighbours);
        Mesh mesh = Find<MeshFilter>("Grid").mesh;
        // 6 cells times 72 triangles times 3 indices gives 1296 entries in the index list.
        Assert.Equal(6 * 72 * 3, mesh.triangles.Length);
        Assert.All(mesh.triangles, t => Assert.InRange(t, 0, mesh.vertices.Length - 1));
        // Every bottom vertex at -0.05 has a top partner at 0.05 with the same x and z; Vector3
        // equality is exact, so the positions must match bit for bit.
        Assert.All(mesh.vertices.Where(v => v.y == -0.05f), v => Assert.Contains(new Vector3(v.x, 0.05f, v.z), mesh.vertices));
    }

    [Fact]
    public void ReopenLastGridReadsItsHeights()
    {
        Host.Start(new List<string>());
        CreateGrid("hex", 3, "3", "2");
        Grid2D grid = this.SavedGrid("hex");
        // Index 3 * 6 = 18 is the first value of the fourth block of six in the 36-entry
        // heightmap.
        grid.heightmap[3 * 6] = 1f;
        grid.Save();
        Host.Start(new List<string>());
        Run("click btnRebootVTT", "wait 1");
        Mesh mesh = Find<MeshFilter>("Grid").mesh;
        // Raising that value adds 2 * 24 triangles to the flat 6 * 72.
        Assert.Equal((6 * 72 + 2 * 24) * 3, mesh.triangles.Length);
        Vector3[] centres = Host.Find("Grid").transform.Cast<Transform>().Select(t => t.localPosition).ToArray();
        // Vertices at height 1 must each lie 0.05 from some cell centre in x and z, within 0.001.
        Assert.All(mesh.vertices.Where(v => v.y == 1f), v => Assert.Contains(centres, c => Mathf.Abs(new Vector3(v.x - c.x, 0f, v.z - c.z).magnitude - 0.05f) < 0.001f));

        grid.heightmap[3 * 6] = 0f;
        grid.heightmap[0] = -1f;
        grid.Save();
        Host.Start(new List<string>());
        Run("click btnRebootVTT", "wait 1");
        // With the raise undone and entry 0 at -1, one cell's 72 triangles are expected to drop
        // out, leaving 5 * 72.
        Assert.Equal(5 * 72 * 3, Find<MeshFilter>("Grid").mesh.triangles.Length);
    }

    [Fact]
    public void ModelsWithABundleFileLoadUnderAMover()
    {
        // Two model names are given but only "hero" has a bundle file, so exactly one mover is
        // expected.
        Host.Start(new List<string> { "hero", "missing" });
        File.WriteAllText(this.data + "/models/hero.unity3d", "");
        CreateGrid("hex", 3, "1", "1");
        Run("wait 1");
        Transform model = Host.Find("hero(Clone)").transform;
        Assert.Equal("Mover(Clone)", model.parent.name);
        // The model is expected at scale 0.04 and 0.108 above the origin.
        Assert.Equal((new Vector3(0.04f, 0.04f, 0.04f), new Vector3(0f, 0.108f, 0f)), (model.localScale, model.position));
        Assert.Equal("hero", model.GetComponent<Renderer>().material.name);
        Assert.NotNull(model.GetComponent<Renderer>().material.GetTexture("_BaseMap"));
        Assert.Single(SceneManager.GetActiveScene().GetRootGameObjects(), o => o.name == "Mover(Clone)");
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Host.Start(new List<string>());
        Player player = Find<Player>("Player");
        Run("key Escape");
        Assert.True(player.playerMovement.paused && player.mouseLook.paused);
        Assert.True(Cursor.lockState == CursorLockMode.None && Cursor.visible);
        Run("key Escape");
        Assert.False(player.playerMovement.paused || player.mouseLook.paused);
        Assert.True(Cursor.lockState == CursorLockMode.Locked && !Cursor.visible);
    }

    [Fact]
    public void KeysMoveTheWayThePlayerFaces()
    {
        Host.Start(new List<string>());
        Transform player = Host.Find("Player").transform;
        // Turning 90 degrees faces +x; W held for 5 frames of 0.02 seconds moves about 0.9, with z
        // staying near 0.
        Run("mouse 90 0", "key W 5");
        Assert.InRange(player.position.x, 0.89f, 0.91f);
        Assert.InRange(player.position.z, -0.01f, 0.01f);
        Vector3 before = player.position;
        Input.Press(KeyCode.W);
        Input.Press(KeyCode.S);
        // W and S held together cancel; after Escape pauses, W no longer moves the player.
        Run("wait 1", "key Escape", "key W 5");
        Assert.Equal(before, player.position);
    }

    [Fact]
    public void MouseTurnsThePlayerWithinStraightUpAndDown()
    {
        Host.Start(new List<string>());
        Transform player = Host.Find("Player").transform;
        // Yaw ends at 10 and the second move's large y drives pitch to its -90 limit.
        Run("mouse 10 20", "mouse 0 100");
        Assert.Equal(new Vector3(-90f, 10f, 0f), player.localEulerAngles);
        // While paused, mouse movement leaves the angles as they were.
        Run("key Escape", "mouse 30 30");
        Assert.Equal(new Vector3(-90f, 10f, 0f), player.localEulerAngles);
    }

    [Fact]
    public void ButtonsHoverLeaveAndClick()
    {
        Host.Start(new List<string>());
        DesignCatalogSO catalog = Find<Player>("Player").designCatalog;
        // Set before hovering, since the hover colour is read from preferences when the pointer
        // enters.
        Preferences.buttonHoverColour = new Color(1f, 0f, 0f, 1f);
        Image image = Find<Image>("btnOptions");
        Run("hover btnOptions");
        Assert.Equal((catalog.button, Preferences.buttonHoverColour), (image.sprite, image.color));
        Run("leave btnOptions");
        Assert.Equal((catalog.buttonLine, Preferences.buttonNotHoverColour), (image.sprite, image.color));
        // A click returns the button to its line sprite and not-hover colour, and plays the click
        // sound.
        Run("hover btnOptions", "click btnOptions");
        Assert.Equal((catalog.buttonLine, Preferences.buttonNotHoverColour), (image.sprite, image.color));
        Assert.True(Find<Player>("Player").SFXSource.isPlaying);
    }

    [Fact]
    public void TextsTakeTheirColoursAndOutlines()
    {
        Host.Start(new List<string>());
        Preferences.titleColour = new Color(1f, 0f, 0f, 1f);
        // A negative border size is expected to give an outline width of 0 and a default outline
        // colour.
        Preferences.titleBorderSize = -1f;
        Preferences.textColour = new Color(0f, 1f, 0f, 1f);
        Preferences.textBorderSize = 0.2f;
        Preferences.buttonTextColour = new Color(0f, 0f, 1f, 1f);
        Preferences.iconColour = new Color(1f, 1f, 0f, 1f);
        Run("click btnQuit");
        TMP_Text title = Find<TMP_Text>("title");
        TMP_Text text = Find<TMP_Text>("text");
        Assert.Equal(Preferences.titleColour, title.fontMaterial.GetColor(ShaderUtilities.ID_FaceColor));
        Assert.Equal((0f, default(Color)), (title.outlineWidth, title.fontMaterial.GetColor(ShaderUtilities.ID_OutlineColor)));
        Assert.Equal(Preferences.textColour, text.fontMaterial.GetColor(ShaderUtilities.ID_FaceColor));
        Assert.Equal((0.2f, Preferences.textBorder), (text.outlineWidth, text.fontMaterial.GetColor(ShaderUtilities.ID_OutlineColor)));
        Assert.Equal(Preferences.buttonTextColour, Find<TMP_Text>("label").fontMaterial.GetColor(ShaderUtilities.ID_FaceColor));
        Assert.Equal(Preferences.iconColour, Find<Image>("backIcon").color);
        Run("click btnBack", "click btnBootVTT");
        Assert.Equal(Find<Player>("Player").designCatalog.forwardIcon, Find<Image>("forwardIcon").sprite);
    }

    [Fact]
    public void HudSlidesInWhileHovered()
    {
        Host.Start(new List<string>());
        CreateGrid("hex", 3, "1", "1");
        // 50 frames at 0.02 seconds is one second, enough for the panel to finish sliding.
        Run("wait 1", "hover HUD", "wait 50");
        RectTransform panel = Find<HUDUI>("HUD").panel;
        Assert.InRange(panel.anchorMin.y, 0f, 0.1f);
        Run("leave HUD", "wait 50");
        Assert.InRange(panel.anchorMin.y, 0.9f, 1f);
    }

    [Fact]
    public void RuleBookAssetsAreInTheCreateMenu()
    {
        // Counts the program's types marked with CreateAssetMenu; each must build as a
        // ScriptableObject.
        Type[] assets = typeof(Player).Assembly.GetTypes().Where(t => t.GetCustomAttribute<CreateAssetMenuAttribute>() != null).ToArray();
        Assert.Equal(7, assets.Length);
        Assert.All(assets, t => Assert.IsAssignableFrom<ScriptableObject>(Activator.CreateInstance(t)));
    }
}
