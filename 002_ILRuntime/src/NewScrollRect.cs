/*
 * ScrollRect that also reports pointer down, pointer up and drag end to optional callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NewScrollRect : ScrollRect, IPointerDownHandler, IPointerUpHandler
{
    public Action<PointerEventData> down;
    public Action<PointerEventData> up;
    public Action<PointerEventData> endDrag;

    public override void OnEndDrag(PointerEventData eventData)
    {
        // The base call runs first, so the scroll has finished its own end-drag handling before
        // the callback runs.
        base.OnEndDrag(eventData);

        if (endDrag != null)
        {
            endDrag(eventData);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (down != null)
        {
            down(eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (up != null)
        {
            up(eventData);
        }
    }
}
