/*
 * Sets up the player on scene start and toggles pause from the back keys. Awake builds and loads
 * the preferences that PlayerMovement reads through this component, and creates the grid and model
 * folders under the persistent data path. Each frame, Update flips the paused flags shared with
 * PlayerMovement and MouseLook and switches the cursor between locked-hidden and free-visible.
 */
using System.IO;
using System.Linq;
using UnityEngine;

using UnityEngine.Localization.SmartFormat.PersistentVariables;
using UnityEngine.Localization.Settings;
using UnityEngine.SceneManagement;
/// <summary>
/// Script for general management of the Player.
/// </summary>
public class Player : MonoBehaviour
{
    public PlayerPreferences playerPreferences;
    public DesignCatalogSO designCatalog;
    public PlayerMovement playerMovement;
    public MouseLook mouseLook;
    public AudioSource musicSource;
    public AudioSource SFXSource;

    private void Awake()
    {
        // LoadDefaults runs after Load, so every field it sets ends up with its default on each
        // start, whatever the file held; volumes, paths and grid keep their loaded values.
        this.playerPreferences = new PlayerPreferences();
        this.playerPreferences.Load();
        this.playerPreferences.LoadDefaults();
        // CreateDirectory does nothing when the folder already exists, so this is safe to repeat
        // on every start.
        Directory.CreateDirectory(Application.persistentDataPath + "/grids/");
        Directory.CreateDirectory(Application.persistentDataPath + "/models/");
    }

    private void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding a back key toggles
        // pause once rather than every frame.
        if(this.playerPreferences.back.Any(key => Input.GetKeyDown(key)))
        {
            if (this.playerMovement.paused)
            {
                this.playerMovement.paused = false;
                this.mouseLook.paused = false;
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
            else
            {
                this.playerMovement.paused = true;
                this.mouseLook.paused = true;
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }
        }
    }
}
