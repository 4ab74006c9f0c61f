/*
 * Eases a panel's bottom anchor toward 0 while the pointer is over this object and back toward 1
 * after it leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HUDUI : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public RectTransform panel;
    bool HUDShown = false;

    void Update()
    {
        if(HUDShown)
        {
            // Closes 3·deltaTime of the remaining gap each frame, about 5% at 60 fps, so the
            // anchor approaches its target without landing on it.
            panel.anchorMin = new Vector2(0, Mathf.Lerp(panel.anchorMin.y, 0, 3 * Time.deltaTime));
        }else
        {
            panel.anchorMin = new Vector2(0, Mathf.Lerp(panel.anchorMin.y, 1, 3 * Time.deltaTime));
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        HUDShown = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        HUDShown = false;
    }
}
