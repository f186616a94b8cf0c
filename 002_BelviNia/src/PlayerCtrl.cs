/*
 * Maps pointer presses on this object to GameCtrl.Bo_Charged: true while the pointer is held down,
 * false once it is released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerCtrl : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        GameCtrl.Bo_Charged = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        GameCtrl.Bo_Charged = false;
    }
}
