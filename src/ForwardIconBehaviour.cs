/*
 * On Start, replaces this object's Image sprite with the design catalog's forward icon.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class ForwardIconBehaviour : MonoBehaviour
{
    Sprite defaultImage;
    public Player player;

    void Start()
    {
        defaultImage = player.designCatalog.forwardIcon;
        gameObject.GetComponent<UnityEngine.UI.Image>().sprite = defaultImage;
    }
}
