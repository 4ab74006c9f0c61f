using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

/// <summary>
/// Same styling as ButtonTextBehaviour, but reads textBorder for both the face colour and the
/// outline colour, so the face and the outline come out the same colour.
/// </summary>
public class TextBehaviour : MonoBehaviour
{
    Sprite defaultImage;
    public Player player;

    void Start()
    {
        defaultImage = player.designCatalog.square;
        gameObject.GetComponent<TMP_Text>().fontMaterial.SetTexture(ShaderUtilities.ID_FaceTex, defaultImage.texture);
        gameObject.GetComponent<TMP_Text>().fontMaterial.SetColor(ShaderUtilities.ID_FaceColor, player.playerPreferences.textBorder);
        if (player.playerPreferences.textBorderSize != -1)
        {
            gameObject.GetComponent<TMP_Text>().outlineWidth = player.playerPreferences.textBorderSize;
            for (float i = 0;i <= player.playerPreferences.textBorderSize;i += 0.1f)
            {
                gameObject.GetComponent<TMP_Text>().fontMaterial.SetFloat(ShaderUtilities.ID_FaceDilate, i);
            }
            gameObject.GetComponent<TMP_Text>().fontMaterial.SetTexture(ShaderUtilities.ID_OutlineTex, player.designCatalog.square.texture);
            gameObject.GetComponent<TMP_Text>().fontMaterial.SetColor(ShaderUtilities.ID_OutlineColor, player.playerPreferences.textBorder);
        }
    }
}
