/*
 * Runs the main screen: a chat ticker fed from ChatManager through a virtual list that can be
 * collapsed or restored, and bottom toggles kept in step with a swipeable page view that hosts the
 * shop, hero and level panels. toggleSelect is the shared state. A toggle click sets it and pages
 * the view, and a swipe reported by OnPageChanged sets it and updates the toggles. Each toggle's
 * icon child marks the selected one; SelectToggle and RefreshToggle show it and CancleSelectToggle
 * hides it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using TMPro;
using Data;

using SuperScrollView;


namespace Hotfix
{
    public class MainPanel : Frame, IReferenceCollector
    {
        public LoopListView2 chatLoopList;
        public Button btn_chat;
        public NewButton btn_chatDown;
        public NewButton btn_chatUp;
        public RectTransform Chat;
        public Button btn_chatbg;
        public PageView pageView;
        public Transform toggleGroup;

        /// <summary>
        /// Full chat size captured in Init and restored by OnclickChatUp.
        /// </summary>
        private Vector2 chatSize;

        //底部4个页面切换按钮
        private Toggle[] bottomToggles;
        /// <summary>
        /// Index of the selected bottom toggle, which is also the page index.
        /// </summary>
        private int toggleSelect;//toggle当前选择状态

        //必须实现的
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            chatLoopList = Rc.Get<GameObject>("chatLoopList").GetComponent<LoopListView2>();
            btn_chat = Rc.Get<GameObject>("btn_chat").GetComponent<Button>();
            btn_chatDown = Rc.Get<GameObject>("btn_chatDown").GetComponent<NewButton>();
            btn_chatUp = Rc.Get<GameObject>("btn_chatUp").GetComponent<NewButton>();
            Chat = Rc.Get<GameObject>("Chat").transform as RectTransform;
            btn_chatbg = Rc.Get<GameObject>("btn_chatbg").GetComponent<Button>();
            pageView = Rc.Get<GameObject>("pageView").GetComponent<PageView>();
            toggleGroup = Rc.Get<GameObject>("toggleGroup").transform;
        }

        //必须实现的
        public void ClearData()
        {
            chatLoopList = null;
            if (btn_chat != null) { (btn_chat).onClick.RemoveAllListeners(); }
            btn_chat = null;
            if (btn_chatDown != null) { (btn_chatDown.onClick).RemoveAllListeners(); }
            btn_chatDown = null;
            if (btn_chatUp != null) { (btn_chatUp.onClick).RemoveAllListeners(); }
            btn_chatUp = null;
            Chat = null;
            if (btn_chatbg != null) { (btn_chatbg).onClick.RemoveAllListeners(); }
            btn_chatbg = null;
            pageView = null;
            toggleGroup = null;
        }

        public override void Init()
        {
            base.Init();

            // The item count is taken from ChatManager here; AddChatInfo and DeleteChatInfo keep
            // it current.
            chatLoopList.InitListView(ChatManager.Instance.Count(ChatChannel.None), OnGetItemByIndex);
            // ChatManager reports added lines (param1 0) and cleared channels (param1 1).
            AddRegister(EventIdType.ShowChatInfo, e => { if (e.param1 == 0) AddChatInfo(); else DeleteChatInfo(); });
            btn_chat.onClick.AddListener(() => { UIManager.Instance.Show(FrameType.ChatPanel); });
            btn_chatbg.onClick.AddListener(() => { UIManager.Instance.Show(FrameType.ChatPanel); });
            //下列的button切换显示
            chatSize = Chat.sizeDelta;
            btn_chatDown.onClick.AddListener(OnclickChatDown);
            btn_chatUp.onClick.AddListener(OnclickChatUp);

            // The chat starts at full size, so only the down arrow is shown; each handler below shows the other arrow.
            btn_chatUp.gameObject.SetActive(false);
            btn_chatDown.gameObject.SetActive(true);

            //底部4个按钮的toggle
            bottomToggles = toggleGroup.GetComponentsInChildren<Toggle>();
            for (int i = 0; i < bottomToggles.Length; i++)
            {
                // Clearing every toggle and icon first means the first isOn = true in
                // RefreshBottleToggle fires onValueChanged.
                bottomToggles[i].isOn = false;
                bottomToggles[i].transform.Find("icon").gameObject.SetActive(false);
            }
                
            for (int i = 0; i < bottomToggles.Length; i++)
            {
                // Copying i gives each listener its own index; lambdas capturing the for-loop
                // variable directly would all share one.
                int index = i;
                bottomToggles[i].onValueChanged.AddListener((bool val) => {
                    if (val)
                        SelectToggle(index);
                    else
                        CancleSelectToggle(index);
                });
            }
           
            //底部4个按钮的pageview
            pageView.OnPageChanged = OnPageChanged;

            // Children 0, 1 and 2 of the page content host the shop, hero and level panels,
            // matching toggle indices 0 to 2.
            var shop = UIManager.Instance.Show(FrameType.ShopPanel, null, this, pageView.content.GetChild(0), this) as ShopPanel;
            // The shop and hero scroll views are each given the page view and its ScrollRect, so
            // their nested scrolling is tied to page swipes.
            shop.ScrollView.GetComponent<NestedScrollRect>().anotherScrollRect = pageView.GetComponent<ScrollRect>();
            shop.ScrollView.GetComponent<NestedScrollRect>().pageView = pageView;

            var hero = UIManager.Instance.Show(FrameType.HeroPanel, null, this, pageView.content.GetChild(1), this) as HeroPanel;
            hero.ScrollView.GetComponent<NestedScrollRect>().anotherScrollRect = pageView.GetComponent<ScrollRect>();
            hero.ScrollView.GetComponent<NestedScrollRect>().pageView = pageView;


            UIManager.Instance.Show(FrameType.LevelPanel, null, this, pageView.content.GetChild(2), this);
        }

        //刷新上面那行显示
        public override void ToTopRefresh(bool isFromShow)
        {
            base.ToTopRefresh(isFromShow);
            UIManager.Instance.Show(FrameType.TopAssetPanel, null, this);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            // Each Show selects index 2, the level page.
            toggleSelect = 2;
            Refresh();
            RefreshBottleToggle(true); 
        }

        public void Refresh()
        {
        }

        //底部选择toggle
        public void RefreshBottleToggle(bool isResetPos)
        {
            for (int i = 0; i < bottomToggles.Length; i++)
            {
                if (i == toggleSelect)
                {
                    // In Unity, setting isOn to the value it already has does not invoke
                    // onValueChanged, so a toggle that is already on gets its icon directly;
                    // otherwise setting isOn runs SelectToggle.
                    if (bottomToggles[i].isOn)
                        RefreshToggle(isResetPos);
                    else
                        bottomToggles[i].isOn = true;
                }
            }

            // Turning the other toggles off afterwards runs CancleSelectToggle for each one that
            // was on, hiding its icon.
            for (int i = 0; i < bottomToggles.Length; i++)
            {
                if (i != toggleSelect)
                {
                    bottomToggles[i].isOn = false;
                }
            }
        }

        public void SelectToggle(int index)
        {
            Debug.Log($"SelectToggle cur:{toggleSelect} to:{index} page:{pageView.CurPageIndex}");
            toggleSelect = index;
            RefreshToggle(true);

            // Pages only when the view is on another page. After a swipe, OnPageChanged has
            // already set toggleSelect, so the toggle change it causes normally finds the page
            // already in place.
            if (index != pageView.CurPageIndex)
            {
                pageView.pageTo(index);
            }
        }

        public void CancleSelectToggle(int index)
        {
            bottomToggles[index].transform.Find("icon").gameObject.SetActive(false);
        }

        public void RefreshToggle(bool isResetPos = false)
        {
            bottomToggles[toggleSelect].transform.Find("icon").gameObject.SetActive(true);
        }

        private void OnPageChanged(int index)
        {
            Debug.Log($"OnPageChanged cur:{toggleSelect} to:{index} page:{pageView.CurPageIndex}");
            // The guard stops a page change that already matches the toggle from resetting the
            // toggles again.
            if (toggleSelect != index)
            {
                toggleSelect = index;
                RefreshBottleToggle(true);
            }
        }

        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            if (index < 0 || index >= ChatManager.Instance.Count(ChatChannel.None))
            {
                return null;
            }

            var info = ChatManager.Instance.Get(ChatChannel.None, index);
            if (info == null)
            {
                return null;
            }

            LoopListViewItem2 item = listView.NewListViewItem("chat_elem");
            ChatInfoItem itemData = null;
            if (item.UserObjectData == null)
            {
                itemData = new ChatInfoItem();
                item.UserObjectData = itemData;
                itemData.Init(item.gameObject, null);
            }
            else
            {
                itemData = item.UserObjectData as ChatInfoItem;
            }
            // CalculateSize runs after the text is filled in, so it measures this message.
            Helper.RefreshTalkTxt(info,itemData.txt_talk);
            itemData.CalculateSize();
            return item;
        }

        public void AddChatInfo()
        {
            int count = ChatManager.Instance.Count(ChatChannel.None);
            chatLoopList.SetListItemCount(count,false);
            // Scrolls to the newest message; e.g. with 12 messages it moves to index 11.
            chatLoopList.MovePanelToItemIndex(count - 1, 0);
        }

        public void DeleteChatInfo()
        {
            int count = ChatManager.Instance.Count(ChatChannel.None);
            // After a removal the view stays where it is and only the shown rows are rebound.
            chatLoopList.SetListItemCount(count,false);
            chatLoopList.RefreshAllShownItem();
        }

        public void OnclickChatDown()
        {
            // Collapses the chat to height 60 and keeps its width. The layout is rebuilt at once
            // so ResetListView sees the new viewport, then the list scrolls to the newest message.
            Chat.sizeDelta = new Vector2(chatSize.x, 60);
            LayoutRebuilder.ForceRebuildLayoutImmediate(chatLoopList.transform as RectTransform);
            chatLoopList.ResetListView(true);

            int count = ChatManager.Instance.Count(ChatChannel.None);
            chatLoopList.MovePanelToItemIndex(count - 1, 0);

            btn_chatUp.gameObject.SetActive(true);
            btn_chatDown.gameObject.SetActive(false);
        }

        public void OnclickChatUp()
        {
            // Restores the size captured in Init, then rebuilds and scrolls the same way as
            // OnclickChatDown.
            Chat.sizeDelta = chatSize;
            LayoutRebuilder.ForceRebuildLayoutImmediate(chatLoopList.transform as RectTransform);
            chatLoopList.ResetListView(true);

            int count = ChatManager.Instance.Count(ChatChannel.None);
            chatLoopList.MovePanelToItemIndex(count - 1, 0);

            btn_chatUp.gameObject.SetActive(false);
            btn_chatDown.gameObject.SetActive(true);
        }        
    }
}
