/*
 * FingerDrag relays the start, middle and end of a drag to optional callbacks without moving
 * anything itself, leaving the response to whichever code assigns them.
 */
using Base.Config;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FingerDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public System.Action<PointerEventData> drag;
    public System.Action<PointerEventData> endDrag;
    public System.Action<PointerEventData> beginDrag;
    public float speed = 0;

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Each callback may be null, and a phase with no callback is simply ignored.
        if (beginDrag != null)
        {
            beginDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (drag != null)
        {
            drag(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (endDrag != null)
        {
            endDrag(eventData);
        }
    }

   
}
