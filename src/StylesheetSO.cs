/*
 * Asset holding one TextMeshPro font for each text role: cover, headings h1 to h5, and body text
 * p.
 */
using UnityEngine;
using TMPro;

[CreateAssetMenu(fileName = "Stylesheet", menuName = "TinyDungeonSO/dev/Stylesheet")]
public class StylesheetSO : ScriptableObject
{
    public TMP_FontAsset cover;
    public TMP_FontAsset h1;
    public TMP_FontAsset h2;
    public TMP_FontAsset h3;
    public TMP_FontAsset h4;
    public TMP_FontAsset h5;
    public TMP_FontAsset p;
}
