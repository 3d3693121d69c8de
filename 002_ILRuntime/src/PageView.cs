/*
 * A horizontal ScrollRect whose content children are pages: a drag ends on the next page in the
 * drag's direction, pageTo moves to a page, and OnPageChanged is told of each new page.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PageView : ScrollRect
{
    public Action<int> OnPageChanged;
    public int CurPageIndex;

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        int page = CurPageIndex + (eventData.delta.x < 0 ? 1 : eventData.delta.x > 0 ? -1 : 0);
        pageTo(Mathf.Clamp(page, 0, content.childCount - 1));
    }

    public void pageTo(int index)
    {
        if (content.childCount > 1)
        {
            horizontalNormalizedPosition = (float)index / (content.childCount - 1);
        }
        if (index != CurPageIndex)
        {
            CurPageIndex = index;
            OnPageChanged?.Invoke(index);
        }
    }
}
