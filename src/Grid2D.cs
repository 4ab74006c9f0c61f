using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A grid as saved in a .tdvtt file.
/// </summary>
[System.Serializable]
public class Grid2D
{
    public string name;
    public int type;
    public int x;
    public int y;
    public List<int> cellMaterial;
    public int borderMaterial;
    public int skybox;
    public List<float> heightmap;

    /// <summary>
    /// Save the grid as grids/&lt;name&gt;.tdvtt in the data folder.
    /// </summary>
    public void Save()
    {
        using (StreamWriter streamWriter = new StreamWriter(new FileStream(Application.persistentDataPath + "/grids/" + this.name + ".tdvtt", FileMode.Create)))
        {
            streamWriter.Write(JsonUtility.ToJson(this));
        }
    }

    /// <summary>
    /// Load a saved grid.
    /// </summary>
    public void Load(string path)
    {
        using (StreamReader streamReader = new StreamReader(path))
        {
            JsonUtility.FromJsonOverwrite(streamReader.ReadToEnd(), this);
        }
    }
}
