/*
 * Asset holding shared UI sprites and lists of materials, skyboxes, stylesheets and music. Each
 * name list pairs by index with the asset list before it, which the dropdowns rely on.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Localization;

[CreateAssetMenu(fileName = "Default Catalog", menuName = "TinyDungeonSO/dev/Default Catalog")]
public class DesignCatalogSO : ScriptableObject
{
    public Sprite square;
    public Sprite button;
    public Sprite buttonLine;
    public Sprite backIcon;
    public Sprite forwardIcon;
    public List<Material> materials;
    public List<LocalizedString> materialNames;
    public List<Cubemap> skyboxes;
    public List<LocalizedString> skyboxNames;
    public List<StylesheetSO> stylesheets;
    public List<LocalizedString> stylesheetNames;
    public List<AudioClip> Music;
}
