/*
 * On Start, styles this TextMeshPro text with the catalog's square texture as its face and the
 * player's general text colour, adding an outline from the text border settings.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

/// <summary>
/// Same styling as ButtonTextBehaviour: the face uses textColour and the outline uses textBorder.
/// </summary>
public class TextBehaviour : MonoBehaviour
{
    Sprite defaultImage;
    public Player player;

    void Start()
    {
        defaultImage = player.designCatalog.square;
        gameObject.GetComponent<TMP_Text>().fontMaterial.SetTexture(ShaderUtilities.ID_FaceTex, defaultImage.texture);
        gameObject.GetComponent<TMP_Text>().fontMaterial.SetColor(ShaderUtilities.ID_FaceColor, player.playerPreferences.textColour);
        // A border size of -1 means no outline: width, dilate and outline texture are left as they
        // were.
        if (player.playerPreferences.textBorderSize != -1)
        {
            gameObject.GetComponent<TMP_Text>().outlineWidth = player.playerPreferences.textBorderSize;
            // Only the last dilate value written remains, the largest 0.1 step not above the size,
            // e.g. 0.2 for 0.25.
            for (float i = 0;i <= player.playerPreferences.textBorderSize;i += 0.1f)
            {
                gameObject.GetComponent<TMP_Text>().fontMaterial.SetFloat(ShaderUtilities.ID_FaceDilate, i);
            }
            gameObject.GetComponent<TMP_Text>().fontMaterial.SetTexture(ShaderUtilities.ID_OutlineTex, player.designCatalog.square.texture);
            gameObject.GetComponent<TMP_Text>().fontMaterial.SetColor(ShaderUtilities.ID_OutlineColor, player.playerPreferences.textBorder);
        }
    }
}
