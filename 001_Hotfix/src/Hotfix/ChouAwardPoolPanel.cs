/*
 * Builds a scrolling list of alternating headings and item groups under Content, and reuses rows
 * it created earlier when the panel opens again. Callers append rows with Add. AddTitle and
 * AddPool each advance their own cursor into a cache of instantiated copies: they reuse the cached
 * entry while the cursor is still inside the cache and clone the template once it runs past the
 * end. Close disposes the item managers made for the groups, rewinds both cursors to zero and
 * hides every cached row, so the next opening overwrites the rows in the same order. InitData
 * fills the widget fields from the ReferenceCollector, and ClearData drops them again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class ChouAwardPoolPanel : Frame, IReferenceCollector
    {
        /// <summary>
        /// Number of pool rows handed out since the last Close; the next AddPool reuses
        /// pools[poolIndex] if that entry exists and otherwise clones the template.
        /// </summary>
        private int poolIndex;
        private int titleIndex;

        public GameObject title;
        public GameObject pool;
        public Transform Content;
        public Button btn_close;
        public ContentSizeFitter contentSizeFitter;
        public VerticalLayoutGroup verticalLayoutGroup;

        /// <summary>
        /// One manager per pool row shown, kept so that Close can dispose the item elements it
        /// created.
        /// </summary>
        private List<CommonItemElemManager> itemManagers = new List<CommonItemElemManager>();
        private List<GameObject> pools = new List<GameObject>();//奖池
        private List<GameObject> titles = new List<GameObject>();//标题

        public override void Init()
        {
            base.Init();
            pool.SetActive(false);
            title.SetActive(false);
            // The template itself becomes the first cached title, so the first AddTitle after
            // opening reuses it instead of cloning. The pool template is not cached and stays
            // hidden.
            titles.Add(title);
            btn_close.onClick.AddListener(Close);
        }

        public override void Close()
        {
            base.Close();
            foreach (var item in itemManagers)
            {
                item.Dispose();
            }
            itemManagers.Clear();
            poolIndex = 0;
            titleIndex = 0;
            foreach (var item in pools)
            {
                item.SetActive(false);
            }
            foreach (var item in titles)
            {
                item.SetActive(false);
            }

        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
        }

        public void Add(string title, List<int> ls)
        {
            if (!string.IsNullOrEmpty(title))
            {
                AddTitle(title);
            }
            if (ls != null && ls.Count > 0)
            {
                AddPool(ls);
            }
            // Forces the layout under Content to be recomputed at once, so the rows just added get
            // their sizes before the vertical group and size fitter are refreshed.
            LayoutRebuilder.ForceRebuildLayoutImmediate(Content as RectTransform);
            verticalLayoutGroup.CalculateLayoutInputVertical();
            contentSizeFitter.SetLayoutVertical();
        }

        public void AddTitle(string title_str)
        {
            GameObject t = null;
            if (titleIndex < titles.Count)
            {
                t = titles[titleIndex];
            }
            else
            {
                t = GameObject.Instantiate(title, Content);
                titles.Add(t);
            }
            titleIndex++;
            var text = t.GetComponentInChildren<Text>();
            text.text = title_str;
            t.SetActive(true);
        }

        public void AddPool(List<int> ls)
        {
            GameObject p = null;
            if (poolIndex < pools.Count)
            {
                p = pools[poolIndex];
            }
            else
            {
                p = GameObject.Instantiate(pool, Content);
                pools.Add(p);
            }
            poolIndex++;
            // A new manager is made every time, even on a reused row, and it is registered so that
            // Close disposes it.
            var ciManager = new CommonItemElemManager(p.transform);
            itemManagers.Add(ciManager);
            // ls holds flat pairs read as (cid, val). For {a, 5, b, 3} the loop runs with i = 1
            // and i = 3, giving Refresh(a, 5) and Refresh(b, 3). A trailing entry in an odd-length
            // list is skipped.
            for (int i = 1; i < ls.Count; i += 2)
            {
                ciManager.Take().Refresh(ls[i - 1], ls[i]);
            }
            p.SetActive(true);
        }

        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.title = Rc.Get<GameObject>("title");
            this.pool = Rc.Get<GameObject>("pool");
            this.Content = Rc.Get<GameObject>("Content").transform;
            this.btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            this.contentSizeFitter = Rc.Get<GameObject>("contentSizeFitter").GetComponent<ContentSizeFitter>();
            this.verticalLayoutGroup = Rc.Get<GameObject>("verticalLayoutGroup").GetComponent<VerticalLayoutGroup>();
        }

        public void ClearData()
        {
            this.title = null;
            this.pool = null;
            this.Content = null;
            if (this.btn_close != null)
            {
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            this.contentSizeFitter = null;
            this.verticalLayoutGroup = null;
        }
    }
}
