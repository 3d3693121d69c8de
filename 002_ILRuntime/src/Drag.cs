/*
 * Makes a UI object follow the pointer in world space at the start of a drag, during it and at its
 * end, asking isDrag each time whether it may move. drag is reported only after a successful move,
 * while endDrag always fires at drag end, even when the move was refused.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Drag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Action<GameObject> drag;
    public Action<GameObject> endDrag;

    public delegate bool IsDrag(GameObject obj);
    public IsDrag isDrag;

    public void OnBeginDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);

    }

    public void OnDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);

        if (endDrag != null)
        {
            endDrag(gameObject);
        }
    }
   
    private void SetDraggedPosition(PointerEventData eventData)
    {
        if (isDrag != null && !isDrag(gameObject))
            return;

        
        // Skips the move when the pointer does not map onto the rectangle's plane.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, eventData.position, eventData.pressEventCamera, out Vector3 globalMousePos))
        {
            transform.position = globalMousePos;

            if (drag != null)
            {
                drag(gameObject);
            }
            
        }
    }
}
