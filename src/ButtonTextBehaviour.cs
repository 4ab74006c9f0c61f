/*
 * On Start, styles this TextMeshPro text from the player's preferences. The face gets the
 * catalog's square texture and the button text colour, and an outline is added unless the border
 * size is -1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class ButtonTextBehaviour : MonoBehaviour
{
    Sprite defaultImage;
    public Player player;

    void Start()
    {
        defaultImage = player.designCatalog.square;
        gameObject.GetComponent<TMP_Text>().fontMaterial.SetTexture(ShaderUtilities.ID_FaceTex, defaultImage.texture);
        gameObject.GetComponent<TMP_Text>().fontMaterial.SetColor(ShaderUtilities.ID_FaceColor, player.playerPreferences.buttonTextColour);
        if (player.playerPreferences.buttonTextBorderSize != -1)
        {
            gameObject.GetComponent<TMP_Text>().outlineWidth = player.playerPreferences.buttonTextBorderSize;
            // Each pass overwrites the same dilate value, so only the last step counts: a border
            // size of 0.15 ends at 0.1.
            for (float i = 0;i <= player.playerPreferences.buttonTextBorderSize;i += 0.1f)
            {
                gameObject.GetComponent<TMP_Text>().fontMaterial.SetFloat(ShaderUtilities.ID_FaceDilate, i);
            }
            gameObject.GetComponent<TMP_Text>().fontMaterial.SetTexture(ShaderUtilities.ID_OutlineTex, player.designCatalog.square.texture);
            gameObject.GetComponent<TMP_Text>().fontMaterial.SetColor(ShaderUtilities.ID_OutlineColor, player.playerPreferences.buttonTextBorder);
        }
    }
}
