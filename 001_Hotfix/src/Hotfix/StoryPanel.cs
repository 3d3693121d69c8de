/*
 * Runs a story scene as a panel. Show receives one story node config, sets up the background and
 * the previous speaker's portrait, and Refresh lays out the node's title, tip box, talk box and
 * highlighted speaker. Each click of the next button steps one shared line index through the
 * node's tips and talks. When both run out, or on skip, DoNext asks the local player object to
 * advance the story, then either refreshes with the next node or fires the last node's events and
 * closes. A click lock, released by DoNext or by a three-second timer in FixedUpdate, keeps
 * advances from overlapping.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;
using Hotfix.Config;
using System;

namespace Hotfix
{
    public class StoryPanel : Frame
    {
        /// <summary>
        /// Scale given to whichever portrait is speaking; the other portrait is set back to
        /// Vector3.one.
        /// </summary>
        private UnityEngine.Vector3 localScale = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);

        private Text txt_tip;
        private Text txt_talk;
        private Image sp_npc;
        private Image sp_player;

        private Text txt_storyname;

        private GameObject tip;
        private GameObject talk;
        private GameObject top;
        private Image bg;
        private Button btn_skip;

        private Text txt_npcName;
        private Text txt_playerName;
        private Image sp_playerName;
        private Image sp_npcName;

        /// <summary>
        /// Sprite names under UI/Common_ab: the first backs the speaker's name plate, the second
        /// the listener's.
        /// </summary>
        private string talkNameBg = "name_bg1";
        private string noTalkNameBg = "name_bg2";


        private StoryConfig curStoryCf;
        private StoryConfig skipToStoryCf;
        /// <summary>
        /// Talk box y position captured in Init and restored when a tip is shown; with no tip the
        /// box moves to y 0.
        /// </summary>
        private float talkOffset;
        private RectTransform talkRt;

        /// <summary>
        /// Shared index into both tips and talks of the current node, reset to 0 by Refresh.
        /// </summary>
        private int talkIndex = 0;
        /// <summary>
        /// Lock for DoNext: cleared while an advance runs, set again when it finishes, or by
        /// FixedUpdate after more than 3 seconds.
        /// </summary>
        private bool isCanClick = false;
        private float clickTime = 0;
        C2G_FinishStoryRequest finishStoryReq = new C2G_FinishStoryRequest();
        public override void Init()
        {
            base.Init();
            var r = panel.GetComponent<ReferenceCollector>();
            r.Get<GameObject>("btn_next").GetComponent<Button>().onClick.AddListener(OnclickNext);
            btn_skip = r.Get<GameObject>("btn_skip").GetComponent<Button>();
            btn_skip.onClick.AddListener(OnclickSkip);
            txt_tip = r.Get<GameObject>("txt_tip").GetComponent<Text>();
            txt_talk = r.Get<GameObject>("txt_talk").GetComponent<Text>();
            txt_storyname = r.Get<GameObject>("txt_storyname").GetComponent<Text>();
            txt_npcName = r.Get<GameObject>("txt_npcName").GetComponent<Text>();
            txt_playerName = r.Get<GameObject>("txt_playerName").GetComponent<Text>();
            sp_npc = r.Get<GameObject>("sp_npc").GetComponent<Image>();
            sp_player = r.Get<GameObject>("sp_player").GetComponent<Image>();
            sp_npcName = r.Get<GameObject>("sp_npcName").GetComponent<Image>();
            sp_playerName = r.Get<GameObject>("sp_playerName").GetComponent<Image>();
            tip = r.Get<GameObject>("tip");
            talk = r.Get<GameObject>("talk");

            top = r.Get<GameObject>("top");
            bg = r.Get<GameObject>("bg").GetComponent<Image>();

            talkRt = talk.transform as RectTransform;
            // Must be read here, before Refresh first moves the box, because Refresh overwrites
            // this y.
            talkOffset = talkRt.anchoredPosition.y;

            Debug.Log(string.Format("StoryPanel anchoredPosition: {0} sizeDelta : {1}", talkRt.anchoredPosition, talkRt.sizeDelta));
        }

        public override void Close()
        {
            base.Close();
            curStoryCf = null;
        }
        public override void FixedUpdate()
        {
            base.FixedUpdate();
            // Fixed-step time accumulates only while locked, so clicks work again about 3 seconds
            // after DoNext locked even if its await has not returned.
            if (!isCanClick)
            {
                clickTime += Time.fixedDeltaTime;
                if (clickTime > 3f)
                {
                    clickTime = 0;
                    isCanClick = true;
                }
            }

        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            // arg[0] must be a StoryConfig; an Id2 of 1 is handled as the story's first node.
            curStoryCf = arg[0] as StoryConfig;

            // Show unlocks clicks and resets both portraits to normal size before Refresh picks
            // and enlarges the speaker.
            isCanClick = true;
            sp_npc.transform.localScale = Vector3.one;
            sp_player.transform.localScale = Vector3.one;

            // Not the first node: rebuild what earlier nodes would have left on screen.
            if (curStoryCf.Id2 != 1)
            {
                // With no background of its own, the node takes one found by GetPreBg; if none is
                // found the image is cleared and made almost transparent (alpha 0.01) rather than
                // hidden.
                if (string.IsNullOrEmpty(curStoryCf.bg))
                {
                    string str = StoryConfigCategory.GetPreBg(curStoryCf.Id, curStoryCf.Id2);
                    if (string.IsNullOrEmpty(str))
                    {
                        bg.sprite = null;
                        bg.color = new Color(Color.white.r, Color.white.g, Color.white.b, 0.01f);
                    }
                    else
                    {
                        bg.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/Big_ab_sg/"+ str);
                        bg.color = Color.white;
                    }
                }

                // Shows the portrait of the speaker from GetPreTalkNpc, with npcid 0 meaning the
                // local player and a positive npcid an ItemConfig with a picture; Refresh then
                // shows the current speaker, so both sides can be on screen.
                if (curStoryCf.npcid >= 0)
                {
                    StoryConfig stc = StoryConfigCategory.GetPreTalkNpc(curStoryCf.Id, curStoryCf.Id2);
                    if (stc.npcid == 0)
                    {
                        sp_player.gameObject.SetActive(true);
                        sp_player.sprite = Helper.GetPlayerPic(Game.localPlayer.baseInfo.PicId);
                        txt_playerName.transform.parent.gameObject.SetActive(true);
                        txt_playerName.text = Game.localPlayer.baseInfo.Name;
                    }
                    else if (stc.npcid > 0)
                    {
                        ItemConfig ic = ConfigManager.Instance.Get<ItemConfig>(stc.npcid);
                        sp_npc.sprite = ic == null ? null : BundleManager.Instance.LoadAsset<Sprite>("UI/Character_ab_sg/"+ ic.pic);
                        sp_npc.gameObject.SetActive(true);
                        txt_npcName.transform.parent.gameObject.SetActive(true);
                        Helper.MeetNpc(stc.npcid, stc.index, txt_npcName);
                    }
                }
            }
            else
            {
                // First node: clear texts, portraits and name plates so nothing from an earlier
                // scene remains.
                txt_tip.text = "";
                txt_talk.text = "";
                sp_npc.gameObject.SetActive(false);
                sp_player.gameObject.SetActive(false);
                txt_npcName.transform.parent.gameObject.SetActive(false);
                txt_playerName.transform.parent.gameObject.SetActive(false);

            }



            Refresh();

        }

        /// <summary>
        /// Called by Show and again by DoNext for each new node, so anything it does not set, such
        /// as a portrait from the previous node, stays as it was.
        /// </summary>
        private void Refresh()
        {
            talkIndex = 0;
            btn_skip.gameObject.SetActive(curStoryCf.skip);

            // The title always comes from node 1 of the story, whatever node is current.
            StoryConfig st = ConfigManager.Instance.Get<StoryConfig>(curStoryCf.Id, 1);
            if (curStoryCf.IsShowTop)
            {
                top.SetActive(true);
                txt_storyname.text = st.storyName;
            }
            else
            {
                top.SetActive(false);
            }
            // An empty bg keeps the current background, except on node 1 where it is cleared to
            // near transparent.
            if (string.IsNullOrEmpty(curStoryCf.bg))
            {
                if (curStoryCf.Id2 == 1)
                {
                    bg.sprite = null;
                    bg.color = new Color(Color.white.r, Color.white.g, Color.white.b, 0.01f);
                }
            }
            else
            {
                bg.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/Big_ab_sg/"+ curStoryCf.bg);
                bg.color = Color.white;
            }
            if (curStoryCf.IsShowTip)
            {
                tip.SetActive(true);
                talkRt.anchoredPosition = new Vector2(talkRt.anchoredPosition.x, talkOffset);
                RefreshTip();
            }
            else
            {
                tip.SetActive(false);
                talkRt.anchoredPosition = new Vector2(talkRt.anchoredPosition.x, 0);
            }
            // A negative npcid marks a tip-only node: the talk box is hidden and RefreshTalk is
            // not reached.
            if (curStoryCf.npcid < 0)
            {
                talk.SetActive(false);
                return;
            }
            else
            {
                talk.SetActive(true);
            }


            // npcid 0 is the local player speaking: the player portrait is enlarged and gets the
            // speaker name plate, while the NPC portrait keeps its visibility but returns to
            // normal size.
            if (curStoryCf.npcid == 0)
            {
                sp_player.gameObject.SetActive(true);
                txt_playerName.transform.parent.gameObject.SetActive(true);
                txt_playerName.text = Game.localPlayer.baseInfo.Name;
                sp_player.transform.localScale = localScale;
                sp_player.sprite = Helper.GetPlayerPic(Game.localPlayer.baseInfo.PicId);
                sp_npc.transform.localScale = Vector3.one;

                sp_playerName.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/Common_ab/"+ talkNameBg);
                sp_npcName.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/Common_ab/"+ noTalkNameBg);
            }
            else
            {
                // A missing ItemConfig leaves the NPC image without a sprite.
                sp_npc.gameObject.SetActive(true);
                
                ItemConfig icf = ConfigManager.Instance.Get<ItemConfig>(curStoryCf.npcid);
                sp_npc.sprite = icf == null ? null : BundleManager.Instance.LoadAsset<Sprite>("UI/Character_ab_sg/" + icf.pic);
                txt_npcName.transform.parent.gameObject.SetActive(true);

                Helper.MeetNpc(curStoryCf.npcid, curStoryCf.index, txt_npcName);

                sp_npc.transform.localScale = localScale;
                sp_player.transform.localScale = Vector3.one;


                sp_playerName.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/Common_ab/"+ noTalkNameBg);
                sp_npcName.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/Common_ab/"+ talkNameBg);
            }

            RefreshTalk();

        }
        private void RefreshTalk()
        {
            // An index past the end of talks leaves the last line on screen, which happens when
            // tips has more entries than talks.
            if (curStoryCf.talks != null && talkIndex < curStoryCf.talks.Length)
            {
                txt_talk.text = curStoryCf.talks[talkIndex];
            }
        }
        private void RefreshTip()
        {
            // Same rule for tips: past its end, the last tip stays shown.
            if (curStoryCf.tips != null && talkIndex < curStoryCf.tips.Length)
            {
                txt_tip.text = curStoryCf.tips[talkIndex];
            }
        }
        /// <summary>
        /// 下一句
        /// </summary>
        private void OnclickNext()
        {
            // Advances while either list has an entry at the new index. Example: 2 tips and 3
            // talks, index 0 shown first; click 1 shows talk 1 and tip 1, click 2 shows talk 2
            // with tip 1 kept, click 3 reaches index 3 and calls DoNext. Past the end, each
            // further click calls DoNext again.
            talkIndex++;
            if ((curStoryCf.tips != null && talkIndex < curStoryCf.tips.Length)
                || (curStoryCf.talks != null && talkIndex < curStoryCf.talks.Length))
            {
                RefreshTalk();
                RefreshTip();

            }
            else
            {
                DoNext(false);
            }
        }
        private async void DoNext(bool isSkip)
        {
            // Both OnclickNext and OnclickSkip come through here, so a locked panel ignores both.
            if (!isCanClick)
            {
                return;
            }
            isCanClick = false;
            clickTime = 0;


            // Story state is read back after the await, so the panel follows whatever node the
            // player record now holds instead of computing the next one itself.
            await Game.localPlayer.ToNextStoryNode(curStoryCf.Id, isSkip);


            StoryInfo storyInfo = Game.localPlayer.FindStory(curStoryCf.Id);

            // An unchanged node number leaves the panel as is. Above 1, the events of node
            // StoryNodeId - 1 fire and the new node is shown, e.g. moving to node 4 fires node 3's
            // events. Node 0 means the story ended: the last node's events fire and the panel
            // closes. Node 1 matches neither branch.
            if (storyInfo.StoryNodeId != curStoryCf.Id2)
            {
                if (storyInfo.StoryNodeId > 1)
                {
                    Helper.DoEvents(ConfigManager.Instance.Get<StoryConfig>(storyInfo.Storyid, storyInfo.StoryNodeId - 1).triggerEvent);
                    curStoryCf = ConfigManager.Instance.Get<StoryConfig>(storyInfo.Storyid, storyInfo.StoryNodeId);
                    Refresh();

                }
                else if (storyInfo.StoryNodeId == 0)
                {
                    Helper.DoEvents(StoryConfigCategory.FindStoryLastNode(storyInfo.Storyid).triggerEvent);
                    Close();
                }

            }

            // Reached on every path past the lock, including after Close.
            isCanClick = true;
        }
        /// <summary>
        /// 跳过
        /// </summary>
        private void OnclickSkip()
        {
            // Skip takes the same lock and advance path with isSkip set, whatever the current line
            // index.
            DoNext(true);
        }
    }
}
