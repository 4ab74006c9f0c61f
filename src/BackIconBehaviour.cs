/*
 * On Start, tints this object's Image with the icon colour from the player's preferences and keeps
 * the catalog's back icon sprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class BackIconBehaviour : MonoBehaviour
{
    Sprite defaultImage;
    public Player player;

    void Start()
    {
        defaultImage = player.designCatalog.backIcon;
        gameObject.GetComponent<UnityEngine.UI.Image>().color = player.playerPreferences.iconColour;
    }
}
