/*
 * On Start, styles this TextMeshPro title with the catalog's square texture as its face and the
 * title colour from the player's preferences. It adds an outline when the title border size isn't
 * -1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class TitleBehaviour : MonoBehaviour
{
    Sprite defaultImage;
    public Player player;

    void Start()
    {
        defaultImage = player.designCatalog.square;
        gameObject.GetComponent<TMP_Text>().fontMaterial.SetTexture(ShaderUtilities.ID_FaceTex, defaultImage.texture);
        gameObject.GetComponent<TMP_Text>().fontMaterial.SetColor(ShaderUtilities.ID_FaceColor, player.playerPreferences.titleColour);
        if (player.playerPreferences.titleBorderSize != -1)
        {
            gameObject.GetComponent<TMP_Text>().outlineWidth = player.playerPreferences.titleBorderSize;
            // Repeated writes leave only the last step in effect: a size of 0.05 stops at 0, a
            // size of 0.25 at 0.2.
            for (float i = 0;i <= player.playerPreferences.titleBorderSize;i += 0.1f)
            {
                gameObject.GetComponent<TMP_Text>().fontMaterial.SetFloat(ShaderUtilities.ID_FaceDilate, i);
            }
            gameObject.GetComponent<TMP_Text>().fontMaterial.SetTexture(ShaderUtilities.ID_OutlineTex, player.designCatalog.square.texture);
            gameObject.GetComponent<TMP_Text>().fontMaterial.SetColor(ShaderUtilities.ID_OutlineColor, player.playerPreferences.titleBorder);
        }
    }
}
