/*
 * Shows a tooltip keyed by this GameObject's name while the pointer is over it, and hides it on
 * exit; does nothing without an assigned popup.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PopupHolder : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public TooltipPopup tooltipPopup;

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (tooltipPopup != null)
        {
            tooltipPopup.DisplayInfo(this.name);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (tooltipPopup != null)
        {
            tooltipPopup.HideInfo();
        }
    }
}
