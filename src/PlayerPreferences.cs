/*
 * Stores the player's key bindings, volumes, language, UI colours and sizes, cell border sizes,
 * paths, grid and command character, and persists them as JSON in PlayerPreferences.json under the
 * persistent data path. Save writes every serialized field with JsonUtility. Load overwrites this
 * object from the file. When there is no file, Load writes the defaults first and then reads them
 * back. LoadDefaults sets bindings, language, colours, border sizes and the command character, but
 * not volumes, paths or grid.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Class for holding the player's preferences.
/// </summary>
[System.Serializable]
public class PlayerPreferences
{
    /// <summary>
    /// Each action holds a list of keys, and any one key in its list triggers the action.
    /// </summary>
    public List<KeyCode> forward;
    public List<KeyCode> left;
    public List<KeyCode> backward;
    public List<KeyCode> right;
    public List<KeyCode> back;
    public List<KeyCode> enter;

    public float masterVolume;
    public float musicVolume;
    public float SFXVolume;
    public float voiceVolume;

    public string language;

    public Color titleColour;
    public Color titleBorder;
    public float titleBorderSize;
    public Color textColour;
    public Color textBorder;
    public float textBorderSize;
    public Color buttonNotHoverColour;
    public Color buttonHoverColour;
    public Color buttonTextColour;
    public Color buttonTextBorder;
    public float buttonTextBorderSize;

    public Color iconColour;

    public float cellBorderHeight;
    public float cellBorderTopWidth;
    public float cellBorderBottomWidth;

    public List<string> paths;
    public string grid;
    public char command;

    /// <summary>
    /// Save the player's preferences.
    /// </summary>
    public void Save()
    {
        // FileMode.Create replaces an existing file, so each save rewrites the whole preferences
        // file.
        using (StreamWriter streamWriter = new StreamWriter(new FileStream(Application.persistentDataPath + "/PlayerPreferences.json", FileMode.Create)))
        {
            streamWriter.Write(JsonUtility.ToJson(this));
        }
    }

    /// <summary>
    /// Load the player's preferences.
    /// </summary>
    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/PlayerPreferences.json"))
        {
            using (StreamReader streamReader = new StreamReader(Application.persistentDataPath + "/PlayerPreferences.json"))
            {
                // FromJsonOverwrite only replaces fields found in the JSON, so fields missing from
                // an older file keep their current values.
                JsonUtility.FromJsonOverwrite(streamReader.ReadToEnd(), this);
            }
        }
        else
        {
            // The second Load call finds the file just saved and reads it through the branch
            // above.
            this.LoadDefaults();
            this.Save();
            this.Load();
        }
    }

    /// <summary>
    /// Set default preferences for the player.
    /// </summary>
    public void LoadDefaults()
    {
        this.forward = new List<KeyCode>
        {
            KeyCode.W
        };
        this.left = new List<KeyCode>
        {
            KeyCode.A
        };
        this.backward = new List<KeyCode>
        {
            KeyCode.S
        };
        this.right = new List<KeyCode>
        {
            KeyCode.D
        };
        this.back = new List<KeyCode>
        {
            KeyCode.Escape
        };
        this.enter = new List<KeyCode>
        {
            KeyCode.Return
        };
        this.language = "en";

        // Border sizes of 0 mean the black border colours have no visible width by default.
        this.titleColour = new Color(1, 1, 1, 1);
        this.titleBorder = new Color(0, 0, 0, 1);
        this.titleBorderSize = 0f;
        this.textColour = new Color(1, 1, 1, 1);
        this.textBorder = new Color(0, 0, 0, 1);
        this.textBorderSize = 0f;
        this.buttonNotHoverColour = new Color(1, 1, 1, 1);
        this.buttonHoverColour = new Color(1, 1, 1, 1);
        this.buttonTextColour = new Color(1, 1, 1, 1);
        this.buttonTextBorder = new Color(0, 0, 0, 1);
        this.buttonTextBorderSize = 0f;

        this.iconColour = new Color(1, 1, 1, 1);

        // The bottom width defaults to twice the top width and the height.
        this.cellBorderHeight = 0.05f;
        this.cellBorderTopWidth = 0.05f;
        this.cellBorderBottomWidth = 0.1f;

        // Default command character is a slash.
        this.command = '/';
    }
}
