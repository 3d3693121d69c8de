/*
 * Drives the mail inbox. Tabs built in Init choose a mail category, RefreshSelect fills mails from
 * MailSystem and sizes the virtual list, OnGetItemByIndex binds pooled rows, and SelectMail(long)
 * shows the chosen mail's text, item list and button states. selectId links these steps: it
 * survives a tab change when that mail is still listed, falls back to the first mail otherwise,
 * and is cleared on Close. Claim and delete buttons call MailSystem, and the MailChange event
 * reruns the refresh so the view follows the data.
 */
using Data;
using System;
using SuperScrollView;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NetProto;

namespace Hotfix
{
    public class MailPanel : Frame, IReferenceCollector
    {
        public Button btn_close;
        public Button btn_back;

        public Transform toggleGroup;       //类型选择allmail、sysmail  活动

        //左侧内容
        public Button btn_alldeal;
        public Button btn_alldel;
        public GameObject nomail;
        public LoopListView2 maillist;

        //右侧内容
        public Button btn_del;
        public Button btn_deal;

        public GameObject togglePrefab;
        public GameObject mail;
        public Text txt_des;
        public GameObject option;
        public GameObject ress;

        private MailSystem mailSystem;
        private CommonToggle2Manager toggleManager;

        /// <summary>
        /// Backing list for the scroll view; OnGetItemByIndex indexes into it, so its Count must
        /// match the list's item count.
        /// </summary>
        private List<Mail> mails = new List<Mail>();

        /// <summary>
        /// Row currently highlighted, kept so the next selection can unhighlight it.
        /// </summary>
        private ItemElem selectElem;
        /// <summary>
        /// Id of the selected mail; 0 means none, and RefreshSelect then picks the first mail.
        /// </summary>
        private long selectId = 0;

        private CommonItemElemManager ressManager;

        //必须实现的
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            btn_back = Rc.Get<GameObject>("btn_back").GetComponent<Button>();
            toggleGroup = Rc.Get<GameObject>("toggleGroup").transform;
            btn_alldeal = Rc.Get<GameObject>("btn_alldeal").GetComponent<Button>();
            btn_alldel = Rc.Get<GameObject>("btn_alldel").GetComponent<Button>();
            nomail = Rc.Get<GameObject>("nomail");
            maillist = Rc.Get<GameObject>("maillist").GetComponent<LoopListView2>();
            btn_del = Rc.Get<GameObject>("btn_del").GetComponent<Button>();
            btn_deal = Rc.Get<GameObject>("btn_deal").GetComponent<Button>();
            togglePrefab = Rc.Get<GameObject>("togglePrefab");
            mail = Rc.Get<GameObject>("mail");
            txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
            option = Rc.Get<GameObject>("option");
            ress = Rc.Get<GameObject>("ress");
        }

        //必须实现的
        public void ClearData()
        {
            if (btn_close != null) { (btn_close).onClick.RemoveAllListeners(); }
            btn_close = null;
            if (btn_back != null) { (btn_back).onClick.RemoveAllListeners(); }
            btn_back = null;
            toggleGroup = null;
            if (btn_alldeal != null) { (btn_alldeal).onClick.RemoveAllListeners(); }
            btn_alldeal = null;
            if (btn_alldel != null) { (btn_alldel).onClick.RemoveAllListeners(); }
            btn_alldel = null;
            nomail = null;
            maillist = null;
            if (btn_del != null) { (btn_del).onClick.RemoveAllListeners(); }
            btn_del = null;
            if (btn_deal != null) { (btn_deal).onClick.RemoveAllListeners(); }
            btn_deal = null;
            togglePrefab = null;
            mail = null;
            txt_des = null;
            option = null;
            ress = null;
        }

        public override void Init()
        {
            base.Init();

            btn_close.onClick.AddListener(Close);
            btn_back.onClick.AddListener(Back);

            // RefreshSelect and SelectOption are handed to the toggle manager; the loop creates
            // one tab for each value from 1201 to 1205, which RefreshSelect maps to a mail
            // category.
            toggleManager = new CommonToggle2Manager(toggleGroup, RefreshSelect, SelectOption, null, togglePrefab);
            for (int i = 1201; i <= 1205; i++)
            {
                toggleManager.Take().RefreshMail(i);
            }
                
            // The list starts with 3 items; RefreshSelect later sets the real count.
            maillist.InitListView(3,OnGetItemByIndex);
            btn_alldel.onClick.AddListener(OnclickDeleteAll);
            btn_alldeal.onClick.AddListener(OnclickDealAll);
            btn_deal.onClick.AddListener(OnclickDeal);
            btn_del.onClick.AddListener(OnclickDel);

            ressManager = new CommonItemElemManager(ress.transform, null);
            AddRegister(EventIdType.MailChange, MailChangeEventHandle);
        }

        public override void Close()
        {
            base.Close();
            // Clearing selectId makes the next Show select the first mail of the first tab.
            selectId = 0;
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            mailSystem = SystemManager.Get<MailSystem>();

            // Every Show starts on the 1201 tab with the list scrolled back.
            toggleManager.toggleSelect = 1201;            
            Refresh(true);
        }

        private void MailChangeEventHandle(EventPackage package)
        {
            // Passes false so a data change keeps the current scroll position.
            Refresh(false);            
        }

        private void Refresh(bool isResetPos)
        {
            toggleManager.RefreshToggle(isResetPos);
        }

        private SuperScrollView.LoopListViewItem2 OnGetItemByIndex(SuperScrollView.LoopListView2 listView, int index)
        {
            if (index < 0 || index >= mails.Count)
            {
                return null;
            }

            var mail = mails[index];
            if (mail == null)
            {
                return null;
            }

            // Rows are pooled: a new row gets a mailElem, Init and the click callback once, while
            // a reused row keeps its existing ones, so listeners are not stacked.
            LoopListViewItem2 item = listView.NewListViewItem("mailElem");
            mailElem itemData = null;
            if (item.UserObjectData == null)
            {
                itemData = new mailElem();
                item.UserObjectData = itemData;
                itemData.Init(item.gameObject, null);
                itemData.ac1 = SelectMail;                
            }
            else
            {
                itemData = item.UserObjectData as mailElem;
            }

            // Binding the selected mail also updates selectElem, because after scrolling a
            // different row object may be showing it.
            if (mail.Info.Id == selectId)
            {
                itemData.Refresh(mail,true);
                selectElem = itemData;
            }
            else
            {
                itemData.Refresh(mail,false);
            }
            
            return item;
        }

        private void RefreshSelect(bool isResetPos)
        {
            mails.Clear();

            if (toggleManager.toggleSelect == 1201)
            {
                mailSystem.GetMails(MailType.GuildMail, mails);
            }
            else if (toggleManager.toggleSelect == 1202)
            {
                mailSystem.GetMails(MailType.SystemMail, mails);
            }
            else if (toggleManager.toggleSelect == 1203)
            {
                mailSystem.GetMails(MailType.ActivityMail, mails);
            }
            else if (toggleManager.toggleSelect == 1204)
            {
                mailSystem.GetMails(MailType.ResGainMail, mails);
            }
            else if (toggleManager.toggleSelect == 1205)
            {
                // This tab opens the battle report panel and adds no mail, so the empty
                // placeholder below is shown.
                UIManager.Instance.Show(FrameType.BattleReportPanel);
            }

            // With no mail the detail area is hidden and the list is emptied, while selectId is
            // left untouched.
            if (mails.Count <= 0)
            {
                nomail.SetActive(true);
                mail.SetActive(false);
                maillist.SetListItemCount(0, isResetPos);
                return;
            }

            nomail.SetActive(false);
            if (!mail.activeSelf) { mail.SetActive(true); }

            // Keeps the previous selection while it is still in the new list; for example, if the
            // selected mail was deleted, selection moves to mails[0].
            if (selectId > 0)
            {
                bool haveId = false;
                foreach (var m in mails)
                {
                    if (m.Info.Id == selectId)
                    {
                        haveId = true;
                        break;
                    }
                }

                if (haveId == false)
                {
                    selectId = mails[0].Info.Id;
                }
            }
            else
            {
                selectId = mails[0].Info.Id;
            }
            // Detail is filled before the list is resized, so rows bound during the refresh
            // compare against the final selectId.
            SelectMail(selectId);
            maillist.SetListItemCount(mails.Count, isResetPos);
            maillist.RefreshAllShownItem();
        }

        private void SelectOption(ItemElem elem)
        {
            // The tab element's index holds its value, from 1201 to 1205.
            toggleManager.toggleSelect = (int)elem.index;
            RefreshSelect(true);
        }

        /// <summary>
        /// Called by a row click: moves the highlight from the old row to the clicked one, then
        /// shows the mail whose id that row holds.
        /// </summary>
        private void SelectMail(ItemElem elem)
        {
            if (selectElem != null)
            {
                selectElem.CancleSelect();
            }
            selectElem = elem;
            selectElem.SetSelect();

            SelectMail(elem.index);
        }

        private void SelectMail(long index)
        {
            selectId = index;

            var mail = mailSystem.FindById(index);

            // ress and stxt collect the item list and its label; later branches override earlier
            // ones.
            IList<int> ress = null;
            string stxt = string.Empty;

            //提示字
            if (mail.Info.MailType == MailType.GuildMail)
            {
                if (mail.Info.AcType == (int)NetProto.ActionType.Overdue)
                {
                    txt_des.text = Helper.GetMailDes(mail);
                }
                else
                {
                    txt_des.text = string.Format(Helper.GetMailDes(mail), mail.Info.SenderName);
                }
            }
            else if(mail.Info.MailType == MailType.ResGainMail)
            {
                txt_des.text = Helper.GetMailDes(mail);
                // Resource-gain mail shows Params2 as its item list only when it is non-empty.
                if (mail.Info.Params2 != null && mail.Info.Params2.Count > 0)
                {
                    ress = mail.Info.Params2;
                    stxt = "收益";
                }
            }
            else
            {
                txt_des.text = Helper.GetMailDes(mail);                
            }

            // Awards replace Params2 when both are present, so only one list is ever shown.
            if(mail.Info.Awards != null && mail.Info.Awards.Count > 0)
            {
                ress = mail.Info.Awards;
                stxt = "道具奖励";
            }

            if(ress != null && ress.Count > 0)
            {
                if (!option.activeSelf) { option.SetActive(true); }
                option.GetComponentInChildren<Text>().text = stxt;

                //奖励列表
                if (!this.ress.activeSelf) { this.ress.SetActive(true); }

                ressManager.ResetAll();
                // The list holds consecutive pairs, and each pair is passed as two arguments to
                // one item; e.g. [101, 5, 202, 3] gives items (101,5) and (202,3), and a trailing
                // odd entry is skipped.
                for(int i = 1; i < ress.Count; i += 2)
                {
                    ressManager.Take().Refresh(ress[i - 1], ress[i], false, true);
                }
            }
            else
            {
                if (option.activeSelf) { option.SetActive(false); }
                if (this.ress.activeSelf) { this.ress.SetActive(false); }
            }

            //按钮状态
            btn_del.interactable = Helper.IsCanDelete(mail);
            btn_deal.interactable = Helper.IsNeedAward(mail);

            // Only unread mail triggers LookMail, so reselecting a read mail sends nothing.
            if (mail.State == MailState.NotRead)
            {
                mailSystem.LookMail(selectId, MailType.None);
            }
        }

        private void OnclickDealAll()
        {   
            // Passes id 0 with the current tab value, where the single-mail handlers below pass
            // selectId with MailType.None.
            mailSystem.DealMail(0, (MailType)toggleManager.toggleSelect);
        }

        private void OnclickDeleteAll()
        {
            mailSystem.RemoveMail(0, (MailType)toggleManager.toggleSelect);
        }

        private void OnclickDel()
        {
            mailSystem.RemoveMail(selectId, MailType.None);
        }

        private void OnclickDeal()
        {
            mailSystem.DealMail(selectId, MailType.None);
        }
    }
}
