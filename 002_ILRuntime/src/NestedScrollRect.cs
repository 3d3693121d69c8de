/*
 * A vertical ScrollRect inside a PageView: a drag that is more horizontal than vertical goes to
 * the outer ScrollRect (the page view), the rest scrolls this one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NestedScrollRect : ScrollRect
{
    public ScrollRect anotherScrollRect;
    public PageView pageView;
    private bool outer;

    public override void OnBeginDrag(PointerEventData eventData)
    {
        outer = anotherScrollRect != null && Mathf.Abs(eventData.delta.x) > Mathf.Abs(eventData.delta.y);
        if (outer) anotherScrollRect.OnBeginDrag(eventData); else base.OnBeginDrag(eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (outer) anotherScrollRect.OnDrag(eventData); else base.OnDrag(eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (outer) anotherScrollRect.OnEndDrag(eventData); else base.OnEndDrag(eventData);
    }
}
