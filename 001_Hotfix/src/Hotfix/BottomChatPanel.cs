/*
 * Runs a chat ticker along the bottom of the screen. AddChatInfo only queues chat ids. On each
 * fixed step, FixedUpdate slides the visible lines left, recycles lines that pass end_pos into a
 * cache, and starts at most one new line from the queue once the newest line has moved far enough
 * from start_pos. Close hides and recycles every line and drops ids that are still pending. Init
 * binds the anchors, the line template and the chat button from the panel's ReferenceCollector.
 */
using System.Collections.Generic;
using System;

using UnityEngine;
using UnityEngine.UI;
using Data;
using TMPro;

namespace Hotfix
{
    public class BottomChatPanel :  Frame , 
        IReferenceCollector 
    {

        /// <summary>
        /// The queue holds ids, which are resolved through ChatManager only when a line is about to
        /// appear. An id that no longer resolves is dequeued and skipped.
        /// </summary>
        private Queue<long> chatInfos = new Queue<long>();

        private GameObject start_pos;
        private GameObject end_pos;
        private GameObject txt_talk;
        private GameObject chat_bg;
        private Button btn_chat;
        /// <summary>
        /// talks holds the visible lines in spawn order, so the last entry is the newest and
        /// rightmost. cacheTalks holds hidden lines waiting to be reused.
        /// </summary>
        private List<RectTransform> talks = new List<RectTransform>();
        private List<RectTransform> cacheTalks = new List<RectTransform>();
        
        /// <summary>
        /// The speed is in local units per second. At a fixed step of 0.02 s, a line moves 4 units
        /// per step.
        /// </summary>
        private float speed = 200;


        public override void Init()
        {
            base.Init();
            var rc = panel.GetComponent<ReferenceCollector>();
            start_pos = rc.Get<GameObject>("start_pos");
            end_pos = rc.Get<GameObject>("end_pos");
            txt_talk = rc.Get<GameObject>("txt_talk");
            chat_bg = rc.Get<GameObject>("chat_bg");
            btn_chat = rc.Get<GameObject>("btn_chat").GetComponent<Button>();
            btn_chat.onClick.AddListener(() =>
            {
                UIManager.Instance.Show(FrameType.ChatPanel);
            });

        }

        public override void Close()
        {
            base.Close();
            // Every visible line moves to the cache, so the next Show starts with an empty ticker
            // without instantiating new objects.
            for (int i = talks.Count-1; i >=0; i--)
            {
                talks[i].gameObject.SetActive(false);
                cacheTalks.Add(talks[i]);
            }
            talks.Clear();
            chatInfos.Clear();
        }

        public override void Show(params object[] arg)
        {
            base.Show(arg);
            Refersh();
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (talks.Count > 0)
            {
                RectTransform t;
                // The loop runs backwards so that RemoveAt does not shift lines that have not been
                // visited yet. A line is recycled once its right edge (center x plus half its
                // width) reaches end_pos.
                for (int i = talks.Count-1; i >=0 ; i--)
                {
                    t = talks[i];
                    t.localPosition = new Vector3(t.localPosition.x - Time.fixedDeltaTime * speed, t.localPosition.y, t.localPosition.z);
                    if (t.localPosition.x + t.rect.width * 0.5f <= end_pos.transform.localPosition.x)
                    {
                        talks.RemoveAt(i);
                        cacheTalks.Add(t);
                        t.gameObject.SetActive(false);
                    }
                }
            }

            if (chatInfos.Count > 0)
            {
                // The gap check uses the newest line's right edge. For example, with start_pos at
                // x=500 and the last line centered at 200 with width 100, the edge is at 250 and
                // the gap is 250. That is greater than 200, so a new line can start. With no
                // visible lines, a new line starts at once.
                var last = talks.Count > 0 ? talks[talks.Count - 1] : null;
                var b = true;
                if (last != null)
                {
                    b = start_pos.transform.localPosition.x - (last.localPosition.x + last.rect.width * 0.5f) > 200;
                }
                
                if (b)
                {
                    var ci = ChatManager.Instance.GetById(chatInfos.Dequeue());
                    if (ci != null)
                    {
                        if (cacheTalks.Count > 0)
                        {
                            // A cached line is reused when one exists. A new one is instantiated
                            // from the template only when the cache is empty.
                            last = cacheTalks[0];
                            cacheTalks.RemoveAt(0);
                        }
                        else
                        {
                           last = UnityEngine.Object.Instantiate(txt_talk, chat_bg.transform).transform as RectTransform; 
                        }
                        last.gameObject.SetActive(true);
                        talks.Add(last);

                        TextMeshProUGUI tm =last.GetComponent<TextMeshProUGUI>();

                        Helper.RefreshTalkTxt(ci, tm);

                        // The layout is rebuilt and the fitter is applied before rect.width is
                        // read, so the width used for placement matches the new text.
                        LayoutRebuilder.ForceRebuildLayoutImmediate(last);

                        tm.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();

                        // The center is set half a width to the right of start_pos, so the line's
                        // left edge begins exactly at the start anchor.
                        last.localPosition = new Vector3(start_pos.transform.localPosition.x + last.rect.width * 0.5f, start_pos.transform.localPosition.y, 0);
                    }
                }
            }

        }

        public void Refersh()
        {

        }

        /// <summary>
        /// Nothing is displayed here. The line appears on a later FixedUpdate, once the gap check
        /// allows it.
        /// </summary>
        public void AddChatInfo(ChatInfo chatInfo)
        {
            chatInfos.Enqueue(chatInfo.id);
        }



        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
        
        }

        public void ClearData()
        {
          
        }


    }

}
