/*
 * Shows a list of rewarded items and sizes its scroll area to fit them. Show passes its first
 * argument, a flat list of item id and count pairs, to Refresh. Refresh refills pooled item
 * elements under com, hides every child of big, forces a layout pass, then sets the scroll view
 * height to the content height plus 150, capped at the height it had when Init ran. Init reads
 * btn_close, scrollView and com, so InitData must bind them first.
 */
using SuperScrollView;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
	public partial class AwardPanel : Frame, IReferenceCollector
	{
        /// <summary>
        /// Read once in Init, before any Refresh resizes the view, so it stays the designed maximum
        /// height.
        /// </summary>
        private float maxHeight;
        private CommonItemElemManager itemManager;
		public RectTransform scrollView;
		public RectTransform Content;
		public NewButton btn_close;
		public GameObject big_elem;
		public Transform big;
		public Transform com;
		public VerticalLayoutGroup verticalLayoutGroup;
		public ContentSizeFitter contentSizeFitter;
		public override void Init()
		{
			base.Init();
            btn_close.onClick.AddListener(Close);
            maxHeight = scrollView.rect.height;
            itemManager = new CommonItemElemManager(com, null);
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            Refresh(arg[0] as IList<int>);
        }
        public void Refresh(IList<int> items)
        {
            int index = 0;
            itemManager.ResetAll();

            int itemId;
            int count;
            // Reads the list as [id, count, id, count, ...]; e.g. [101, 5, 102, 3] makes two
            // elements, and an odd trailing value is ignored.
            for (int i = 1; i < items.Count; i +=2)
            {
                itemId = items[i-1];
                count = items[i];
                itemManager.Take().Refresh(itemId, count, false, false);
            }

            // index is still 0 here, so every child of big is hidden.
            for (; index < big.childCount; index++)
            {
                big.GetChild(index).gameObject.SetActive(false);
            }
            LayoutRebuilder.ForceRebuildLayoutImmediate(Content);
            verticalLayoutGroup.CalculateLayoutInputVertical();
            contentSizeFitter.SetLayoutVertical();
            // E.g. content 300 high gives 450; with maxHeight 400 the view is clamped to 400.
            float height = Content.rect.height + 150;
            if (height > maxHeight)
            {
                height = maxHeight;
            }
            scrollView.sizeDelta = new Vector2(scrollView.sizeDelta.x, height);
        }
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.scrollView = Rc.Get<GameObject>("scrollView").transform as RectTransform;
            this.Content = Rc.Get<GameObject>("Content").transform as RectTransform;
            this.btn_close = Rc.Get<GameObject>("btn_close").GetComponent<NewButton>();
            this.big_elem = Rc.Get<GameObject>("big_elem");
            this.big = Rc.Get<GameObject>("big").transform;
            this.com = Rc.Get<GameObject>("com").transform;
            this.verticalLayoutGroup = Rc.Get<GameObject>("verticalLayoutGroup").GetComponent<VerticalLayoutGroup>();
            this.contentSizeFitter = Rc.Get<GameObject>("contentSizeFitter").GetComponent<ContentSizeFitter>();
        }

        public void ClearData()
        {
            this.scrollView = null;
            this.Content = null;
            if (this.btn_close != null)
            { 
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            this.big_elem = null;
            this.big = null;
            this.com = null;
            this.verticalLayoutGroup = null;
            this.contentSizeFitter = null;
        }
    }
}
