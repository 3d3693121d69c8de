/*
 * Plays a dialogue. Show takes a talk id and an optional number-to-string map and starts at step
 * 1. Refresh looks up the TalkConfig for (talkId, curIndex) and fills the NPC portrait, name, text
 * and button visibility. Clicking the background calls Next, which moves on only when the
 * following step exists. The ok button runs the current step's trigger events and shows only when
 * the step has some; the close button follows the step's isClose flag. GetContent swaps numeric
 * {n} placeholders in the localized text for entries from the map.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;
using SuperScrollView;
using Hotfix.Config;
using System.Collections.Generic;

namespace Hotfix
{
    public class TalkPanel : Frame,IReferenceCollector
    {
        public NewButton btn_ok;
        public Text txt_content;
        public Image sp_npc;
        public Text txt_name;
        public NewButton bg;
        public NewButton btn_close;
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_ok = Rc.Get<GameObject>("btn_ok").GetComponent<NewButton>();
            txt_content = Rc.Get<GameObject>("txt_content").GetComponent<Text>();
            sp_npc = Rc.Get<GameObject>("sp_npc").GetComponent<Image>();
            txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            bg = Rc.Get<GameObject>("bg").GetComponent<NewButton>();
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<NewButton>();
        }
        public void ClearData()
        {
            if (btn_ok!=null)
            {
                btn_ok.onClick.RemoveAllListeners();
            }
            btn_ok = null;
            txt_content = null;
            sp_npc = null;
            txt_name = null;
            if (bg!=null)
            {
                bg.onClick.RemoveAllListeners();
            }
            bg = null;
            if (btn_close!=null)
            {
                btn_close.onClick.RemoveAllListeners();
            }
            btn_close = null;
        }

        /// <summary>
        /// Listeners are added once here, and ClearData removes them again.
        /// </summary>
        public override void Init()
        {
            base.Init();
            bg.onClick.AddListener(Next);
            btn_ok.onClick.AddListener(TriggerEvent);
            btn_close.onClick.AddListener(Close);
        }

        /// <summary>
        /// talkId and curIndex together form the TalkConfig key for the step on screen.
        /// </summary>
        int talkId;
        int curIndex;
        /// <summary>
        /// Placeholder values keyed by number. The field is null when Show received only one
        /// argument, and GetContent then leaves the placeholders untouched.
        /// </summary>
        Dictionary<int, string> dic = new Dictionary<int, string>();
        public override void Show(object[] arg)
        {
            base.Show(arg);
            // arg[0] must be a boxed int, or the unboxing cast throws.
            talkId = (int)arg[0];
            if (arg.Length>1)
            {
                dic = arg[1] as Dictionary<int, string>;
            }
            else
            {
                dic = null;
            }
            curIndex = 1;
            Refresh();
        }

        private void Refresh()
        {
            // If the step has no config, the previous content stays on screen.
            var config = ConfigManager.Instance.Get<TalkConfig>(talkId, curIndex);

            if(config is null)
            {
                return;
            }

            var npc = ConfigManager.Instance.Get<Config.ItemConfig>(config.npcid);
            // With no ItemConfig the portrait is cleared; otherwise the sprite is loaded from the
            // character bundle path joined with the config's pic name.
            sp_npc.sprite = npc is null ? null : BundleManager.Instance.LoadAsset<Sprite>("UI/Character_ab_sg/"+npc.pic);

            var npcConfig = ConfigManager.Instance.Get<Config.ItemConfig>(config.npcid);
            txt_name.text = Helper.GetItemName(npcConfig);
            if(config.triggerEvent is not null)
            {
                btn_ok.gameObject.SetActive(true);
            }
            else
            {
                btn_ok.gameObject.SetActive(false);
            }
            txt_content.text = GetContent(config.content);

            btn_close.gameObject.SetActive(config.isClose);
        }
      
        /// <summary>
        /// Scans left to right and remembers the latest '{'. At a following '}' it parses the text
        /// in between as an int key, and if the map has that key it replaces the whole {n}. The
        /// scan then resumes after the inserted text. Example: "Hi {1}!" with 1→"Bob": startIndex
        /// 3, i 5, and the result is "Hi Bob!". i becomes 3+3-1=5, and i++ continues at '!'.
        /// Non-numeric keys, unknown keys or a null map leave the braces as they are. A second '{'
        /// before a '}' resets the start, so "{a{2}" replaces only "{2}".
        /// </summary>
        public string GetContent(string key)
        {
            var content = Helper.GetStringByKey(key);
            int startIndex = -1;
            for (int i = 0; i < content.Length; i++)
            {
                if(content[i] == '{')
                {
                    startIndex = i;
                }
                else if (content[i] == '}'&& startIndex>=0)
                {
                    var param = content.Substring(startIndex+1, i- startIndex-1);
                    int paramId = 0;
                    if(int.TryParse(param,out paramId) && dic is not null && dic.TryGetValue(paramId,out param))
                    {
                        content = content.Remove(startIndex, i - startIndex+1);
                        content = content.Insert(startIndex,param);
                        i = startIndex +param.Length- 1;
                    }
                    startIndex = -1;
                }
            }
            return content;
        }

        void Next()
        {
            // At the last step, clicking does nothing; the dialogue neither wraps around nor
            // closes.
            if (ConfigManager.Instance.Get<TalkConfig>(talkId, curIndex + 1) is null)
            {
                return;
            }
            curIndex++;
            Refresh();
        }

        void TriggerEvent()
        {
            // The config is read again so the events match the step currently shown.
            var config = ConfigManager.Instance.Get<TalkConfig>(talkId,curIndex);
            if (config is null)
            {
                return;
            }
            Helper.DoEvents(config.triggerEvent);
        }
    }
}
