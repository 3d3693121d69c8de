/*
 * The guidance overlay: it stops every click but the one on its target, which passes through.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventPenetrate : MonoBehaviour, IPointerClickHandler
{
    private RectTransform target;

    public void SetTargetImage(RectTransform target)
    {
        this.target = target;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (target != null)
        {
            ExecuteEvents.ExecuteHierarchy(target.gameObject, eventData, ExecuteEvents.pointerClickHandler);
        }
    }
}
