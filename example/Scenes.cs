/*
 * Builds both scenes in code. Register fills one shared design catalog and stores a builder for
 * each scene name in SceneManager.scenes, and SceneManager.LoadScene later runs the builder for
 * the scene asked for. Each builder calls AddPlayer first, because Add<T> copies the static player
 * into any public field named player, so every script added after it in the same build gets that
 * scene's Player. The UI comes from small helpers that nest RectTransform objects under a parent
 * and attach listeners and behaviours as they go. Panels start hidden, so Engine.Frame gives their
 * scripts no Awake or Start until they are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Localization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The MainMenu and BasicGrid scenes, laid out and wired as the editor would. Each object is named
/// after the field that refers to it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Made by Register and handed to each scene's Player by AddPlayer; AddBackButton reads its
    /// back icon, so Register must run before any scene is built.
    /// </summary>
    static DesignCatalogSO catalog;
    /// <summary>
    /// The Player of the scene being built; each AddPlayer call replaces it, and Add&lt;T&gt; reads
    /// it, so it must be set before the first Add in a build.
    /// </summary>
    static Player player;

    /// <summary>
    /// Registers both scenes; BasicGrid loads the models named.
    /// </summary>
    public static void Register(List<string> models)
    {
        catalog = ScriptableObject.CreateInstance<DesignCatalogSO>();
        catalog.square = new Sprite { name = "square" };
        catalog.button = new Sprite { name = "button" };
        catalog.buttonLine = new Sprite { name = "buttonLine" };
        catalog.backIcon = new Sprite { name = "backIcon" };
        catalog.forwardIcon = new Sprite { name = "forwardIcon" };
        catalog.materialNames = Strings("Stone", "Wood", "Grass");
        // The materials keep the order of materialNames, so a saved index means the same entry in
        // both: a grid with borderMaterial 1 gets the material named Wood in HexGrid.
        catalog.materials = catalog.materialNames.Select(n => new Material { name = n.GetLocalizedString() }).ToList();
        catalog.skyboxNames = Strings("Day", "Night");
        catalog.skyboxes = catalog.skyboxNames.Select(n => new Cubemap { name = n.GetLocalizedString() }).ToList();
        SceneManager.scenes["MainMenu"] = MainMenu;
        // The lambda captures the models list itself, so every later load of BasicGrid reads that
        // same list.
        SceneManager.scenes["BasicGrid"] = () => BasicGrid(models);
    }

    static void MainMenu()
    {
        // Comes first so that the Add calls below fill in this scene's Player.
        AddPlayer();
        // A null parent makes the canvas a root object of the scene.
        Transform canvas = Ui("Canvas", null).transform;
        GameObject mainMenu = Panel("mainMenu", canvas, "Tabletop");
        GameObject bootVTT = Panel("bootVTT", canvas, "New grid");
        GameObject library = Panel("library", canvas, "Library");
        GameObject options = Panel("options", canvas, "Options");
        GameObject audios = Panel("audios", canvas, "Audio");
        GameObject visual = Panel("visual", canvas, "Video");
        GameObject controls = Panel("controls", canvas, "Controls");
        GameObject preferences = Panel("preferences", canvas, "Preferences");
        GameObject quit = Panel("quit", canvas, "Quit");
        GameObject loadScreen = Panel("loadScreen", canvas, "Loading");
        // Panel hides every panel it makes, so only the main menu starts out shown.
        mainMenu.SetActive(true);

        MainMenuUI menu = Add<MainMenuUI>(mainMenu);
        menu.bootVTT = bootVTT;
        menu.library = library;
        menu.options = options;
        menu.quit = quit;
        menu.loadScreen = loadScreen;
        // The two buttons share the band from 0.6 to 0.7 in height, with New grid over 0.3 to 0.5
        // of the width and Continue over 0.5 to 0.7.
        menu.btnBootVTT = AddButton("btnBootVTT", mainMenu.transform, "New grid", menu.BootVTT).gameObject;
        menu.btnRebootVTT = AddButton("btnRebootVTT", mainMenu.transform, "Continue", menu.RebootVTT).gameObject;
        ((RectTransform)menu.btnBootVTT.transform).anchorMin = new Vector2(0.3f, 0.6f);
        ((RectTransform)menu.btnBootVTT.transform).anchorMax = new Vector2(0.5f, 0.7f);
        ((RectTransform)menu.btnRebootVTT.transform).anchorMin = new Vector2(0.5f, 0.6f);
        ((RectTransform)menu.btnRebootVTT.transform).anchorMax = new Vector2(0.7f, 0.7f);
        AddButton("btnLibrary", mainMenu.transform, "Library", menu.Library);
        AddButton("btnOptions", mainMenu.transform, "Options", menu.Options);
        // This btnQuit has the same name as the one on the quit panel; Host's Find returns
        // whichever active one comes first in show order.
        AddButton("btnQuit", mainMenu.transform, "Quit", menu.Quit);

        BootVTTUI boot = Add<BootVTTUI>(bootVTT);
        boot.mainMenu = mainMenu;
        boot.loadScreen = loadScreen;
        boot.newGridName = Ui("newGridName", bootVTT.transform, typeof(TMP_InputField)).GetComponent<TMP_InputField>();
        // The example name is the name field's placeholder.
        boot.newGridExampleName = Ui("newGridExampleName", boot.newGridName.transform, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        boot.ExampleGridNames = Strings("Crypt", "Tavern", "Forest");
        boot.newGridType = Dropdown("newGridType", bootVTT.transform);
        boot.GridTypes = Strings("None", "Triangle", "Square", "Hex");
        boot.newGridX = Ui("newGridX", bootVTT.transform, typeof(TMP_InputField)).GetComponent<TMP_InputField>();
        boot.newGridY = Ui("newGridY", bootVTT.transform, typeof(TMP_InputField)).GetComponent<TMP_InputField>();
        boot.newGridCellMaterial = Dropdown("newGridCellMaterial", bootVTT.transform);
        boot.newGridBorderMaterial = Dropdown("newGridBorderMaterial", bootVTT.transform);
        boot.newGridSkybox = Dropdown("newGridSkybox", bootVTT.transform);
        Button create = AddButton("btnCreate", bootVTT.transform, "Create", boot.LoadNewGrid);
        Add<ForwardIconBehaviour>(Ui("forwardIcon", create.transform, typeof(Image)));
        AddBackButton(bootVTT.transform, boot.MainMenu);
        AddText<TextBehaviour>("text", bootVTT.transform, "Recent grids");
        boot.recentGrids = Ui("recentGrids", bootVTT.transform).transform;
        GameObject templates = Ui("templates", bootVTT.transform);
        templates.SetActive(false);
        // The template sits under a hidden holder, so its scripts get no Awake or Start, and
        // Host's Find and show skip it. With a null action, its only listener is its
        // ButtonBehaviour.
        boot.recentGridButton = AddButton("recentGridButton", templates.transform, "", null);

        Add<LibraryUI>(library);

        OptionsUI hub = Add<OptionsUI>(options);
        hub.mainMenu = mainMenu;
        hub.audios = audios;
        hub.visual = visual;
        hub.controls = controls;
        hub.preferences = preferences;
        AddButton("btnAudio", options.transform, "Audio", hub.Audio);
        AddButton("btnVisual", options.transform, "Video", hub.Visual);
        AddButton("btnControls", options.transform, "Controls", hub.Controls);
        AddButton("btnPreferences", options.transform, "Preferences", hub.Preferences);
        AddBackButton(options.transform, hub.MainMenu);

        AudioUI audio = Add<AudioUI>(audios);
        // The out argument writes the slider image straight into AudioUI's field; moving Master
        // calls OnMasterVolumeChanged with no argument, and the new value stays on the scrollbar.
        audio.Master = AddScrollbar("Master", audios.transform, out audio.MasterSlider, audio.OnMasterVolumeChanged);
        audio.Music = AddScrollbar("Music", audios.transform, out audio.MusicSlider, audio.OnMusicVolumeChanged);
        audio.SFX = AddScrollbar("SFX", audios.transform, out audio.SFXSlider, audio.OnSFXVolumeChanged);
        audio.Voice = AddScrollbar("Voice", audios.transform, out audio.VoiceSlider, audio.OnVoiceVolumeChanged);
        Add<VideoUI>(visual);
        Add<ControlsUI>(controls);
        Add<PreferencesUI>(preferences);

        QuitUI leave = Add<QuitUI>(quit);
        leave.mainMenu = mainMenu;
        AddText<TextBehaviour>("text", quit.transform, "Leave the tabletop?");
        AddButton("btnQuit", quit.transform, "Quit", leave.Quit);
        AddBackButton(quit.transform, leave.MainMenu);

        AddText<TextBehaviour>("text", loadScreen.transform, "Loading...");
    }

    static void BasicGrid(List<string> models)
    {
        AddPlayer();
        GameObject grid = new GameObject("Grid", typeof(MeshFilter), typeof(MeshRenderer));
        // C# evaluates the left side first, so HexGrid is added before HexMesh and then gets it as
        // hexMesh. HexGrid's Start reads the preferences through the player field that Add fills
        // in.
        Add<HexGrid>(grid).hexMesh = Add<HexMesh>(grid);

        LoadHeroForgeFromFile loader = Add<LoadHeroForgeFromFile>(new GameObject("Models"));
        loader.heroforgeMaterial = new Material { name = "hero" };
        // This is the same list Register was given, not a copy.
        loader.fileNames = models;
        // A prefab is not in the scene: the Mover waits under a hidden holder.
        GameObject prefabs = new GameObject("prefabs");
        prefabs.SetActive(false);
        // The Mover's own activeSelf stays true, and Instantiate copies that flag, so a copy
        // placed outside the hidden holder is active.
        loader.prefabMover = new GameObject("Mover");
        loader.prefabMover.transform.SetParent(prefabs.transform);

        // The inner Ui call makes a fresh Canvas root, and HUD sits under it.
        HUDUI hud = Add<HUDUI>(Ui("HUD", Ui("Canvas", null).transform));
        hud.panel = (RectTransform)Ui("panel", hud.transform).transform;
        // With both anchors at height 1, the panel is pinned to the top edge and stretched across
        // the full width.
        hud.panel.anchorMin = new Vector2(0f, 1f);
        hud.panel.anchorMax = new Vector2(1f, 1f);
    }

    /// <summary>
    /// The Player object, with its movement, mouse look, sound sources and the design catalog.
    /// </summary>
    static void AddPlayer()
    {
        GameObject playerObject = new GameObject("Player");
        player = playerObject.AddComponent<Player>();
        player.designCatalog = catalog;
        // PlayerMovement goes through Add, so a player field on it gets filled; MouseLook is added
        // directly and has no such field.
        player.playerMovement = Add<PlayerMovement>(playerObject);
        player.mouseLook = playerObject.AddComponent<MouseLook>();
        // Each sound source gets its own object, which is made as a root and then moved under
        // Player.
        player.musicSource = new GameObject("musicSource", typeof(AudioSource)).GetComponent<AudioSource>();
        player.SFXSource = new GameObject("SFXSource", typeof(AudioSource)).GetComponent<AudioSource>();
        player.musicSource.transform.SetParent(playerObject.transform);
        player.SFXSource.transform.SetParent(playerObject.transform);
    }

    /// <summary>
    /// Adds a script, with its player field set to the scene's Player where it has one.
    /// </summary>
    static T Add<T>(GameObject gameObject) where T : Component
    {
        T component = gameObject.AddComponent<T>();
        // GetField finds only a public field named player, and a type without one is left as it
        // is. The value set is whatever the static player holds at that moment.
        typeof(T).GetField("player")?.SetValue(component, player);
        return component;
    }

    static GameObject Ui(string name, Transform parent, params Type[] components)
    {
        // RectTransform is appended so that the GameObject constructor uses it in place of the
        // plain Transform.
        GameObject gameObject = new GameObject(name, components.Append(typeof(RectTransform)).ToArray());
        // Passing false keeps the local position, which is zero, relative to the new parent.
        gameObject.transform.SetParent(parent, false);
        return gameObject;
    }

    /// <summary>
    /// A hidden panel with its title.
    /// </summary>
    static GameObject Panel(string name, Transform parent, string title)
    {
        GameObject panel = Ui(name, parent);
        AddText<TitleBehaviour>("title", panel.transform, title);
        // Hiding the panel keeps Engine.Frame from running Awake and Start on the scripts under it
        // until it is shown.
        panel.SetActive(false);
        return panel;
    }

    static void AddText<T>(string name, Transform parent, string text) where T : Component
    {
        GameObject label = Ui(name, parent, typeof(TextMeshProUGUI));
        // The text is set now, so T's Awake and Start, which run on a later frame, see it.
        label.GetComponent<TextMeshProUGUI>().text = text;
        Add<T>(label);
    }

    /// <summary>
    /// A button calling its action, if any, and its own ButtonBehaviour.onClick, with a label.
    /// </summary>
    static Button AddButton(string name, Transform parent, string label, UnityAction action)
    {
        GameObject buttonObject = Ui(name, parent, typeof(Image), typeof(Button));
        Button button = buttonObject.GetComponent<Button>();
        if (action != null)
        {
            button.onClick.AddListener(action);
        }
        // Listeners run in the order they were added, so the panel's action runs before the
        // ButtonBehaviour's onClick.
        button.onClick.AddListener(Add<ButtonBehaviour>(buttonObject).onClick);
        AddText<ButtonTextBehaviour>("label", buttonObject.transform, label);
        return button;
    }

    static void AddBackButton(Transform parent, UnityAction action)
    {
        Button back = AddButton("btnBack", parent, "Back", action);
        GameObject icon = Ui("backIcon", back.transform, typeof(Image));
        // The sprite comes from the catalog that Register makes.
        icon.GetComponent<Image>().sprite = catalog.backIcon;
        Add<BackIconBehaviour>(icon);
    }

    static TMP_Dropdown Dropdown(string name, Transform parent) => Ui(name, parent, typeof(TMP_Dropdown)).GetComponent<TMP_Dropdown>();

    static Scrollbar AddScrollbar(string name, Transform parent, out Image slider, UnityAction changed)
    {
        Scrollbar scrollbar = Ui(name, parent, typeof(Scrollbar)).GetComponent<Scrollbar>();
        // The image is a child named after its scrollbar, so Master gets MasterSlider.
        slider = Ui(name + "Slider", scrollbar.transform, typeof(Image)).GetComponent<Image>();
        // The lambda drops the new value, because each changed handler takes none.
        scrollbar.onValueChanged.AddListener(value => changed());
        return scrollbar;
    }

    static List<LocalizedString> Strings(params string[] entries) => entries.Select(e => new LocalizedString(e)).ToList();
}
