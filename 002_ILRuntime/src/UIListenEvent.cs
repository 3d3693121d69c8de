/*
 * Relays the EventSystem's pointer enter, exit, drag, down and up callbacks on this object to the
 * matching public delegate fields, so other code can react without writing its own handler class.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIListenEvent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Each field holds one delegate. Assigning with = replaces earlier listeners, while += chains
    /// them, and an unset field is skipped by the null check in its callback.
    /// </summary>
    public PointerEnter pointerEnter;
    public PointerExit pointerExit;
    public Drag drag;
    public Down down;
    public Up up;

    public delegate void PointerEnter(PointerEventData eventData);

    public delegate void PointerExit(PointerEventData eventData);

    public delegate void Drag(PointerEventData eventData);

    public delegate void Down(PointerEventData eventData);

    public delegate void Up(PointerEventData eventData);

    public void OnPointerEnter(PointerEventData eventData)
    {

        if (pointerEnter != null)
        {
            pointerEnter(eventData);
        }

    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (pointerExit != null)
        {
            pointerExit(eventData);
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (drag != null)
        {
            drag(eventData);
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
