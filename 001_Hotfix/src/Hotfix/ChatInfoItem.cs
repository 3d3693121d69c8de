/*
 * Wraps one chat line of the scrolling list: Init binds the talk text and the layout components on
 * the item root, and CalculateSize forces the layout to rebuild so the item's height follows its
 * current text. ChatPanel calls CalculateSize right after setting an item's text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class ChatInfoItem : ItemElem
    {
        public TextMeshProUGUI txt_talk = null;
        public VerticalLayoutGroup verticalLayoutGroup = null;
        public ContentSizeFitter contentSizeFitter = null;

        private bool preState = false;

        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, 0);
            txt_talk = rc.Get<GameObject>("txt_talk").GetComponent<TextMeshProUGUI>();
            verticalLayoutGroup = obj.GetComponent<VerticalLayoutGroup>();
            contentSizeFitter = obj.GetComponent<ContentSizeFitter>();
        }

        public void CalculateSize()
        {

            LayoutRebuilder.ForceRebuildLayoutImmediate(obj.transform as RectTransform);
            verticalLayoutGroup.CalculateLayoutInputVertical();
            contentSizeFitter.SetLayoutVertical();
        }
    }
}
