/*
 * Drives a chat window: Init looks up its widgets by key, wires the buttons and channel toggles
 * and registers for chat events, and Show selects the world channel. The list is virtual: the loop
 * list only holds a count, and OnGetItemByIndex pulls each visible line from ChatManager for the
 * current showCategory, reusing ChatInfoItem wrappers stored on recycled items. Channel changes go
 * through ToShowCategory, which flips toggles so their handlers call SwitchShowCategory, the one
 * place showCategory is set. ClickSend checks the input, sends it on the city or world channel and
 * records it as the last sent text for the repeat check and recall.
 */
using Data;
using Hotfix.Config;
using Hotfix.Utility;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class ChatPanel:Frame,IReferenceCollector
    {
        /// <summary>
        /// Item prefab name passed to NewListViewItem for every chat line.
        /// </summary>
        private string chatElemStr = "chat_elem";
        private Button btn_expression;
        private Button btn_ShowPreContent;
        private Button btn_preContent;
        private Button btn_send;
        private Button btn_close;

        private TextMeshProUGUI txt_preContent;

        private TMP_InputField input_talk;

        private Toggle system_toggle;
        private Toggle world_toggle;
        private Toggle union_toggle;
        private Toggle city_toggle;
        private Toggle all_toggle;

        private GameObject Expression;
        private GameObject ExpressionContent;

        private TMP_SpriteAsset expressionAsset;

        /// <summary>
        /// None is the all view: AddChatInfo and DeleteChatInfo treat it as matching every channel,
        /// and ChatManager is asked for Count(None) and Get(None, i).
        /// </summary>
        private ChatChannel showCategory;

        private LoopListView2 chatLoopList;

        /// <summary>
        /// Both message objects are created once and reused; ClickSend overwrites Channel, Name and
        /// Talk before each send.
        /// </summary>
        private C2S_ChatMessage c2s_chatMsg = new C2S_ChatMessage();
        private C2City_ChatMessage c2city_chatMsg = new C2City_ChatMessage();

        private GameObject chat_expression_prefab; 
        private Object[] expressionSpriteAsset;
        /// <summary>
        /// Game.gameTime of the last successful send, used with txt_preContent for the repeat
        /// check.
        /// </summary>
        private long preSendTime = 0;

        public override void Init()
        {
            base.Init();
            btn_expression = rc.Get<GameObject>("btn_expression").GetComponent<Button>();
            btn_ShowPreContent = rc.Get<GameObject>("btn_ShowPreContent").GetComponent<Button>();
            btn_preContent = rc.Get<GameObject>("btn_preContent").GetComponent<Button>();
            btn_send = rc.Get<GameObject>("btn_send").GetComponent<Button>();
            btn_close = rc.Get<GameObject>("btn_close").GetComponent<Button>();
            txt_preContent = rc.Get<GameObject>("txt_preContent").GetComponent<TextMeshProUGUI>();
            input_talk = rc.Get<GameObject>("input_talk").GetComponent<TMP_InputField>();
            system_toggle = rc.Get<GameObject>("system_toggle").GetComponent<Toggle>();
            world_toggle = rc.Get<GameObject>("world_toggle").GetComponent<Toggle>();
            union_toggle = rc.Get<GameObject>("union_toggle").GetComponent<Toggle>();
            city_toggle = rc.Get<GameObject>("city_toggle").GetComponent<Toggle>();
            all_toggle = rc.Get<GameObject>("all_toggle").GetComponent<Toggle>();
            Expression = rc.Get<GameObject>("Expression");
            chatLoopList = rc.Get<GameObject>("chatLoopList").GetComponent<LoopListView2>();
            btn_send.onClick.AddListener(ClickSend);
            btn_close.onClick.AddListener(ClickBg);
            btn_expression.onClick.AddListener(ClickExpression);
            btn_preContent.onClick.AddListener(ClickPreTalk);
            btn_ShowPreContent.onClick.AddListener(ClickShowPreTalk);
            all_toggle.onValueChanged.AddListener(OnAllToggleChanged);
            system_toggle.onValueChanged.AddListener(OnSystemToggleChanged);
            world_toggle.onValueChanged.AddListener(OnWorldToggleChanged);
            union_toggle.onValueChanged.AddListener(OnUnionToggleChanged);
            city_toggle.onValueChanged.AddListener(OnCityToggleChanged);
            // Starts with a count of zero; the real count is set by SwitchShowCategory once Show
            // picks a channel.
            chatLoopList.InitListView(0, OnGetItemByIndex);
            // ChatManager reports added lines (param1 0, the lines in param3) and cleared channels
            // (param1 1, the channel in param2).
            AddRegister(EventIdType.ShowChatInfo, e =>
            {
                if (e.param1 == 0)
                {
                    // With param1 0, param3 must cast to IEnumerable<ChatInfo> or the cast throws;
                    // AddChatInfo only resizes the list, since the lines themselves are read back
                    // from ChatManager.
                    foreach (ChatInfo info in (System.Collections.Generic.IEnumerable<ChatInfo>)e.param3) AddChatInfo(info);
                }
                else
                {
                    // Any other param1 is handled as a cleared channel, with param2 cast to
                    // ChatChannel.
                    DeleteChatInfo((ChatChannel)e.param2);
                }
            });
        }

        public override void Close()
        {
            base.Close();
            // Closing resets the transient UI, hiding the expression picker and the recall button
            // and clearing the input, so the next Show starts fresh.
            Expression.SetActive(false);
            btn_preContent.gameObject.SetActive(false);
            
            input_talk.text = string.Empty;
        }

        public override void Destroy()
        {
            // A second Destroy returns here, so base.Destroy runs at most once.
            if (State == FrameState.Destroy)
            {
                return;
            }
            base.Destroy();
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);

            // Every Show lands on the world channel, whatever arg holds or whichever channel was
            // selected before closing.
            ToShowCategory(ChatChannel.WorldChat);
        }

        
        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            // Bounds check against the current count; with 10 lines, index 10 or -1 returns null
            // and no item is created.
            if (index < 0 || index >= ChatManager.Instance.Count(showCategory))
            {
                return null;
            }
            ChatInfo curChatInfo = ChatManager.Instance.Get(showCategory, index);
            if (curChatInfo == null)
            {
                return null;
            }
            LoopListViewItem2 item = listView.NewListViewItem(chatElemStr);
            ChatInfoItem itemSript = null;
            // A set UserObjectData means the item was recycled and already carries an initialized
            // ChatInfoItem; a fresh item gets one created and bound once.
            if (item.UserObjectData == null)
            {
                itemSript = new ChatInfoItem();
                item.UserObjectData = itemSript;
                itemSript.Init(item.gameObject, null);
            }
            else
            {
                itemSript = item.UserObjectData as ChatInfoItem;
            }
            // The text is set before CalculateSize so the layout measures the new content; in the
            // other order the item would keep the size of its previous text.
            Helper.RefreshTalkTxt(curChatInfo, itemSript.txt_talk);
            itemSript.CalculateSize();
            return item;
        }

        public void AddChatInfo(ChatInfo chatInfo)
        {
            // Only a line for the shown channel, or any line in the all view, resizes the list;
            // lines of other channels are picked up when SwitchShowCategory recounts.
            if (showCategory == ChatChannel.None || chatInfo.Channel == showCategory)
            {
                int total = ChatManager.Instance.Count(showCategory);
                chatLoopList.SetListItemCount(total, false);
                // Auto-scroll happens only when the user is not dragging and the view already sits
                // at the bottom; with 25 lines it moves to index 24, otherwise the scroll position
                // is kept while the count grows.
                if (!chatLoopList.IsDraging && chatLoopList.IsBottom)
                {
                    chatLoopList.MovePanelToItemIndex(total - 1, 0);
                }
            }
        }

        public void DeleteChatInfo(ChatChannel chatChannel)
        {
            // Recounts after ChatManager cleared a channel; shown items are refreshed only when
            // the view is at the bottom and not being dragged.
            if (chatChannel == showCategory || showCategory == ChatChannel.None)
            {
                int total = ChatManager.Instance.Count(showCategory);
                chatLoopList.SetListItemCount(total, false);
                if (!chatLoopList.IsDraging && chatLoopList.IsBottom)
                {
                    chatLoopList.RefreshAllShownItem();
                }
            }
        }

        private void ToShowCategory(ChatChannel chatChannel)
        {
            // Unity's Toggle raises onValueChanged only when isOn actually changes, so an
            // already-on toggle would raise nothing and SwitchShowCategory is called directly;
            // otherwise turning the toggle on raises its handler, which switches. Turning the
            // other toggles off raises their handlers with false, which they ignore. A channel
            // outside the five branches changes nothing.
            if (chatChannel == ChatChannel.None)
            {
                if (all_toggle.isOn)
                {
                    SwitchShowCategory(chatChannel);
                }
                else
                {
                    all_toggle.isOn = true;
                }
                system_toggle.isOn = false;
                world_toggle.isOn = false;
                union_toggle.isOn = false;
                city_toggle.isOn = false;
            }
            else if (chatChannel == ChatChannel.SystemChat)
            {
                // Same pattern for each channel: its own toggle on, the other four off.
                if (system_toggle.isOn)
                {
                    SwitchShowCategory(chatChannel);
                }
                else
                {
                    system_toggle.isOn = true;
                }
                all_toggle.isOn = false;
                world_toggle.isOn = false;
                union_toggle.isOn = false;
                city_toggle.isOn = false;
            }
            else if (chatChannel == ChatChannel.WorldChat)
            {
                if (world_toggle.isOn)
                {
                    SwitchShowCategory(chatChannel);
                }
                else
                {
                    world_toggle.isOn = true;
                }
                system_toggle.isOn = false;
                all_toggle.isOn = false;
                union_toggle.isOn = false;
                city_toggle.isOn = false;
            }
            else if (chatChannel == ChatChannel.GuildChat)
            {
                if (union_toggle.isOn)
                {
                    SwitchShowCategory(chatChannel);
                }
                else
                {
                    union_toggle.isOn = true;
                }
                system_toggle.isOn = false;
                world_toggle.isOn = false;
                all_toggle.isOn = false;
                city_toggle.isOn = false;
            }
            else if (chatChannel == ChatChannel.CityChat)
            {
                if (city_toggle.isOn)
                {
                    SwitchShowCategory(chatChannel);
                }
                else
                {
                    city_toggle.isOn = true;
                }
                system_toggle.isOn = false;
                world_toggle.isOn = false;
                union_toggle.isOn = false;
                all_toggle.isOn = false;
            }
        }

        private void SwitchShowCategory(ChatChannel chatChannel)
        {
            // After setting the channel the count is reset and the view jumps to the newest line,
            // so 8 lines give MovePanelToItemIndex(7, 0); with no lines there is nothing to move
            // to, so the shown items are refreshed against the empty count instead.
            showCategory = chatChannel;

            int total = ChatManager.Instance.Count(showCategory);
            chatLoopList.SetListItemCount(total, false);
            if (total > 0)
            {
                chatLoopList.MovePanelToItemIndex(total - 1,0);
            }
            else
            {
                chatLoopList.RefreshAllShownItem();
            }
        }

        private void OnAllToggleChanged(bool isVal)
        {
            // Each toggle handler ignores the false raised when its toggle is turned off, so only
            // the toggle turned on switches the view.
            if (isVal)
            {
                SwitchShowCategory(ChatChannel.None);
            }
        }

        private void OnCityToggleChanged(bool isVal)
        {
            if (isVal)
            {
                SwitchShowCategory(ChatChannel.CityChat);
            }
        }

        private void OnUnionToggleChanged(bool isVal)
        {
            if (isVal)
            {
                SwitchShowCategory(ChatChannel.GuildChat);
            }
        }

        private void OnWorldToggleChanged(bool isVal)
        {
            if (isVal)
            {
                SwitchShowCategory(ChatChannel.WorldChat);
            }
        }

        private void OnSystemToggleChanged(bool isVal)
        {
            if (isVal)
            {
                SwitchShowCategory(ChatChannel.SystemChat);
            }
        }

        private void ClickBg()
        {
            Close();
        }

        private void ClickSend()
        {
            
            // Empty input is dropped without a hint.
            if (string.IsNullOrEmpty(input_talk.text))
            {
                return;
            }
            // The same text as the last successful send within 60000 of gameTime is refused with a
            // hint; sent at 100000, the same text at 130000 gives 30000 and is refused, while at
            // 170000 it passes.
            if (txt_preContent.text == input_talk.text && Game.gameTime - preSendTime < 60000)
            {
                Helper.ShowHint("一分钟内无法发送重复内容!");
                return;
            }
            string str = input_talk.text;
            // The length limit is i1 of ConstConfig entry 68, compared with str.Length, so an
            // inserted sprite tag counts every character of the tag toward the limit.
            ConstConfig cfg2 = ConfigManager.Instance.Get<ConstConfig>(68);
            if (str.Length > cfg2.i1)
            {
                Helper.ShowHint(string.Format("字数不能超过{0}个!", cfg2.i1));
                return;
            }
            
            // The all, system and city views all send on the city channel and require the local
            // player to be in a city; the world view sends on the world channel; guild and any
            // other view show a hint and send nothing.
            if (showCategory == ChatChannel.CityChat || showCategory == ChatChannel.None || showCategory == ChatChannel.SystemChat)
            {
                if (!Game.localPlayer.IsInCity)
                {
                    Helper.ShowHint("在野外无法向城市发送消息!");
                    return;
                }
                c2city_chatMsg.Channel = ChatChannel.CityChat;
                c2city_chatMsg.Name = Game.localPlayer.baseInfo.Name;
                c2city_chatMsg.Talk = str;
                ClientNetwork.Instance.Send(c2city_chatMsg, SessionType.Gate);
            }
            else if (showCategory == ChatChannel.WorldChat)
            {
                c2s_chatMsg.Channel = ChatChannel.WorldChat;
                c2s_chatMsg.Name = Game.localPlayer.baseInfo.Name;
                c2s_chatMsg.Talk = str;
                ClientNetwork.Instance.Send(c2s_chatMsg, SessionType.Gate);
            }
            else if (showCategory == ChatChannel.GuildChat)
            {
                Helper.ShowHint("当前频道无法发送!");
                return;
            }
            else
            {
                Helper.ShowHint("请选择发送频道");
                return;
            }
            

            // Reached only after a send: the time and text are recorded for the repeat check and
            // for ClickPreTalk, the input is cleared and the recall button hidden.
            preSendTime = Game.gameTime;
            txt_preContent.text = input_talk.text;
            input_talk.text = string.Empty;
            btn_preContent.gameObject.SetActive(false);
        }

        
        private void ClickExpression()
        {
            Expression.SetActive(!Expression.activeSelf);
        }

        private void ClickExpression(GameObject go)
        {
            // Appends a TextMeshPro sprite tag named after the clicked object, then closes the
            // picker.
            input_talk.text = input_talk.text + "<sprite=" + go.name + ">";
            Expression.SetActive(false);
        }

        private void ClickPreTalk()
        {
            // Puts the last sent text back into the input; resending it within 60000 still hits
            // the repeat check in ClickSend.
            input_talk.text = txt_preContent.text;
            btn_preContent.gameObject.SetActive(false);
        }

        private void ClickShowPreTalk()
        {
            btn_preContent.gameObject.SetActive(!btn_preContent.gameObject.activeSelf);
        }

        public Button btn_click;

        public ReferenceCollector Rc { get; set; }

        /// <summary>
        /// Rc and btn_click are separate from the rc that Init reads; InitData fills them from
        /// whatever collector it is given.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_click = Rc.Get<GameObject>("btn_click").GetComponent<UnityEngine.UI.Button>();
        }

        public void ClearData()
        {
            // The null check lets ClearData run before InitData or twice; the listeners are
            // removed before the reference is dropped, since nothing can reach them afterwards.
            if (btn_click != null)
            {
                btn_click.onClick.RemoveAllListeners();
            }
            btn_click = null;
        }
    }
}
