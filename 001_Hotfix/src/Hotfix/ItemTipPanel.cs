/*
 * A confirmation panel showing a title, message, note and a list of value pairs, with close, OK
 * and cancel buttons. InitData looks up its widgets by key, and Init then builds the row pool and
 * wires the buttons. Init needs the widgets from InitData, so InitData must run first. Show fills
 * the texts from positional arguments, rebuilds the rows and stores the OK and cancel callbacks
 * that the buttons later invoke. ClearData removes the button listeners and drops the widget
 * references.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class ItemTipPanel : Frame, IReferenceCollector
    {
        public ReferenceCollector Rc { get; set; }
        public Button btn_close;
        public Text txt_tip;
        public Text txt_title;
        public Text txt_back;
        public Button btn_cancle;
        public Button btn_ok;
        public Transform Content;
        public GameObject itemprefab;
        /// <summary>
        /// Created in Init over Content and itemprefab, so Content and itemprefab must already be
        /// set by InitData.
        /// </summary>
        BackItemElemManager itemElemManager;//后续不需要销毁，用于重复创建和隐藏。 

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            // Each lookup expects the collector to hold a GameObject under that exact key that
            // carries the requested component.
            this.btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            this.txt_tip = Rc.Get<GameObject>("txt_tip").GetComponent<Text>();
            this.txt_title = Rc.Get<GameObject>("txt_title").GetComponent<Text>();
            this.txt_back = Rc.Get<GameObject>("txt_back").GetComponent<Text>();
            this.btn_cancle = Rc.Get<GameObject>("btn_cancle").GetComponent<Button>();
            this.btn_ok = Rc.Get<GameObject>("btn_ok").GetComponent<Button>();
            this.Content = Rc.Get<GameObject>("Content").transform;
            this.itemprefab = Rc.Get<GameObject>("itemprefab");
        }

        /// <summary>
        /// Listeners are removed before the references are nulled, so a later InitData and Init
        /// pair does not stack a second handler on the same buttons.
        /// </summary>
        public void ClearData()
        {
            if (this.btn_close != null)
            {
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            this.txt_tip = null;
            this.txt_title = null;
            this.txt_back = null;
            if (this.btn_cancle != null)
            {
                this.btn_cancle.onClick.RemoveAllListeners();
            }
            this.btn_cancle = null;
            if (this.btn_ok != null)
            {
                this.btn_ok.onClick.RemoveAllListeners();
            }
            this.btn_ok = null;
            this.Content = null;
            this.itemprefab = null;
        }


        public override void Init()
        {
            base.Init();

            itemElemManager = new BackItemElemManager(Content, itemprefab);


            // OK and cancel both close the panel before invoking their callback; with no callback
            // set, the null-conditional call makes them only close. The close button never runs a
            // callback.
            this.btn_close.onClick.AddListener(() => { Close(); });
            this.btn_ok.onClick.AddListener(() => { Close(); ok_callback?.Invoke(); });
            this.btn_cancle.onClick.AddListener(() => { Close(); cancle_callback?.Invoke(); });
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// arg must hold at least six entries in this order: title, tip text, note text, an
        /// IList&lt;int&gt; of flat pairs, OK action, cancel action. An arg[3] of another type
        /// becomes null through `as`, which leaves the list empty.
        /// </summary>
        public override void Show(object[] arg)
        {
            base.Show(arg);

            this.txt_title.text = (string)arg[0];
            this.txt_tip.text = (string)arg[1];
            this.txt_back.text = (string)arg[2];
            this.RefreshItem(arg[3] as IList<int>);
            this.ok_callback = (System.Action)arg[4];
            this.cancle_callback = (System.Action)arg[5];
        }

        /// <summary>
        /// Reads the list as flat pairs: {5, 2, 9, 1} takes two rows, Refresh(5, 2) and Refresh(9,
        /// 1). With an odd count the last value is ignored, and null or empty input leaves every
        /// row reset.
        /// </summary>
        private void RefreshItem(IList<int> items)
        {
            itemElemManager.ResetAll();
            if (items != null && items.Count > 0)
            {
                for (int i = 1; i < items.Count; i += 2)
                {
                    var bi = itemElemManager.Take();
                    bi.Refresh(items[i - 1], items[i]);
                }
            }
        }

        /// <summary>
        /// Replaced on every Show and kept after closing until the next Show.
        /// </summary>
        System.Action ok_callback;
        System.Action cancle_callback;
    }

}
