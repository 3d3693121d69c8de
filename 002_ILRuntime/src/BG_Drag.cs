/*
 * Lets the player drag an oversized background panel without exposing its edges. Awake runs
 * SetArea, which caches the RectTransform and sets symmetric limits from how much larger the panel
 * is than the scaled screen rect or a given parent rect. OnDrag and MoveTo need that cache and
 * clamp every position to the limits. A click that ends a drag is not passed to onClick.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BG_Drag : MonoBehaviour, IDragHandler, IPointerClickHandler
{
    public enum DragDirection
    {
        None = 0,
        X = 1,
        Y = 2,
        XY = 3,
    }
    public Action<PointerEventData> onClick;
    public DragDirection dir = DragDirection.X;
    /// <summary>
    /// Limits stay 0 on an axis where the panel is not larger than the area, which locks that axis
    /// at 0.
    /// </summary>
    private float x_max = 0.0f;
    private float x_min = 0.0f;
    private float y_max = 0.0f;
    private float y_min = 0.0f;
    private RectTransform bg_rt;

    private void Awake()
    {
        SetArea();
    }

    public Canvas GetCanvas(Transform t)
    {
        Canvas c = t.GetComponent<Canvas>();
        if (c == null)
        {
            if (t.parent != null)
                return GetCanvas(t.parent);
            return null;

        }
        return c;
    }

    public Rect SceneRect() {
        CanvasScaler cs = GetCanvas(transform).GetComponent<CanvasScaler>();
        Rect rect = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
        // Only a match of exactly 1 scales by height, and any other value scales by width: a
        // reference width of 1080 on a 1440-wide screen gives 0.75, so the rect is 1080 wide.
        float scale = (cs.matchWidthOrHeight == 1f ? cs.referenceResolution.y / Screen.height : cs.referenceResolution.x / Screen.width);
        rect = new Rect(rect.x * scale, rect.y * scale, rect.width * scale, rect.height * scale);
        return rect;
    }

    public void SetArea(RectTransform parentRt = null)
    {
        Rect rect = parentRt == null ? SceneRect() : parentRt.rect;
        bg_rt = transform as RectTransform;
        x_max = x_min = y_max = y_min = 0.0f;
        if (bg_rt.rect.width > rect.width)
        {
            // Example: a panel 3000 wide in a 2000-wide area gives limits of -500 to 500.
            x_max = (bg_rt.rect.width - rect.width) * 0.5f;
            x_min = -x_max;
        }
        if (bg_rt.rect.height > rect.height)
        {
            y_max = (bg_rt.rect.height - rect.height) * 0.5f;
            y_min = -y_max;
        }      
    }

    public void MoveTo(Vector3 pos)
    {
        float x = bg_rt.localPosition.x;
        float y = bg_rt.localPosition.y;
        // Unlike OnDrag, None moves both axes here; pos (200, 0) puts the panel at x = -200 before
        // clamping.
        if ((dir == DragDirection.None || ((dir & DragDirection.X)) != 0))
        {
            x = -pos.x;
            if (x > x_max)
            {
                x = x_max;
            }
            else if (x < x_min)
            {
                x = x_min;
            }
        }
        if ((dir == DragDirection.None || ((dir & DragDirection.Y)) != 0))
        {
            y = -pos.y;
            if (y > y_max)
            {
                y = y_max;
            }
            else if (y < y_min)
            {
                y = y_min;
            }
        }
        bg_rt.localPosition = new Vector3(x, y, bg_rt.localPosition.z);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (dir == DragDirection.None)
            return;

        float x = bg_rt.localPosition.x;
        float y = bg_rt.localPosition.y;
        if ((dir & DragDirection.X) > 0)
        {
            // From x = 400 with a limit of 500, a delta of 300 stops at 500.
            x = eventData.delta.x + bg_rt.localPosition.x;

            if (x > x_max)
            {
                x = x_max;
            }
            else if (x < x_min)
            {
                x = x_min;
            }
        }
        if ((dir & DragDirection.Y) > 0)
        { 
            y = eventData.delta.y + bg_rt.localPosition.y;
            if (y > y_max)
            {
                y = y_max;
            }
            else if (y < y_min)
            {
                y = y_min;
            }
        }

        bg_rt.localPosition = new Vector3(x, y, bg_rt.localPosition.z);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // dragging is still set on the release that ends a drag, so that release is not treated as
        // a click.
        if (eventData.dragging)
            return;

        if (onClick != null)
        {
            onClick(eventData);
        }
    }
}
