// A plain stand-in for Unity's TextMeshPro package (TMPro): labels, input fields and dropdowns
// that hold their text, options and styling. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject { }

    public class TMP_Text : Behaviour
    {
        public string text = "";
        public float outlineWidth;

        /// <summary>
        /// The label's own material.
        /// </summary>
        public Material fontMaterial = new Material();
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Behaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public int value;

        public void AddOptions(List<string> options) => this.options.AddRange(options.Select(o => new OptionData { text = o }));
    }

    /// <summary>
    /// The ids of the text shader's properties.
    /// </summary>
    public static class ShaderUtilities
    {
        public static readonly int ID_FaceTex = Material.PropertyToID("_FaceTex");
        public static readonly int ID_FaceColor = Material.PropertyToID("_FaceColor");
        public static readonly int ID_FaceDilate = Material.PropertyToID("_FaceDilate");
        public static readonly int ID_OutlineTex = Material.PropertyToID("_OutlineTex");
        public static readonly int ID_OutlineColor = Material.PropertyToID("_OutlineColor");
    }
}
