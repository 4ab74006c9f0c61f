/*
 * Switches a UI Button between a resting look and a hover look as the pointer enters and leaves.
 * The resting look uses the line sprite and not-hover colour, the hover look the filled sprite and
 * hover colour, all taken from the design catalog and the player's preferences.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class ButtonBehaviour : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    Sprite defaultImage;
    Sprite hoverImage;
    public Player player;

    void Start()
    {
        defaultImage = player.designCatalog.buttonLine;
        hoverImage = player.designCatalog.button;
        gameObject.GetComponent<UnityEngine.UI.Button>().image.sprite = defaultImage;
        gameObject.GetComponent<UnityEngine.UI.Button>().image.color = player.playerPreferences.buttonNotHoverColour;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        gameObject.GetComponent<UnityEngine.UI.Button>().image.sprite = hoverImage;
        gameObject.GetComponent<UnityEngine.UI.Button>().image.color = player.playerPreferences.buttonHoverColour;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        gameObject.GetComponent<UnityEngine.UI.Button>().image.sprite = defaultImage;
        gameObject.GetComponent<UnityEngine.UI.Button>().image.color = player.playerPreferences.buttonNotHoverColour;
    }

    /// <summary>
    /// Restores the resting look at click time without waiting for a pointer-exit event, then plays
    /// the player's sound-effect source.
    /// </summary>
    public void onClick()
    {
        gameObject.GetComponent<UnityEngine.UI.Button>().image.sprite = defaultImage;
        gameObject.GetComponent<UnityEngine.UI.Button>().image.color = player.playerPreferences.buttonNotHoverColour;
        player.SFXSource.Play();
    }
}
