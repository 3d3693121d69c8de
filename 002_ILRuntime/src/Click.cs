/*
 * Relays pointer clicks to callbacks chosen by mouse button. Left and right each have their own
 * callback, and click then fires for every button, middle included, after the button-specific one.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class Click : MonoBehaviour, IPointerClickHandler
{
    public Action<PointerEventData> leftClick;
    public Action<PointerEventData> rightClick;
    public Action<PointerEventData> click;

    /// <summary>
    /// Drops all three listeners at once.
    /// </summary>
    public void Clear()
    {
        leftClick = null;
        rightClick = null;
        click = null;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            if (leftClick != null)
            {
                leftClick(eventData);
            }
            
        }
        else if (eventData.button == PointerEventData.InputButton.Right)
        {
            if (rightClick != null)
            {
                rightClick(eventData);
            }
        }
        if (click != null)
        {
            click(eventData);
        }
    }
}
