/*
 * A static grab bag of client-side helpers that the game's UI, scene and economy code call
 * directly. Display helpers build positional object arrays for UIManager.Instance.Show and read
 * localized text through GetStringByKey. Sprite helpers build asset paths from item configs and
 * load them through BundleManager. Pricing, affordability and cost checks read ConstConfig rows
 * and the local player's balances through Game.localPlayer.OpAttr. Several methods share static
 * StringBuilder and list buffers, so each one clears its buffer before use and copies the result
 * out before returning.
 */
using Data;
using Hotfix.Config;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using TMPro;
using Unity.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Hotfix
{
    internal static class Helper
    {
        /// <summary>
        /// Maps each ItemType to the atlas folder prefix used by GetIcon; several types share a
        /// folder, and any type not listed here makes GetIcon log an error and return null.
        /// </summary>
        public static Dictionary<ItemType, string> atlasPaht = new Dictionary<ItemType, string> {
            { ItemType.ItAttr,"UI/Common_ab/"},
            { ItemType.ItCaiLiao,"UI/Cailiao_ab/"},
            { ItemType.ItBox,"UI/Cailiao_ab/"},
            { ItemType.ItFood,"UI/Cailiao_ab/"},
            { ItemType.ItNpc,"UI/Npchead_ab/"},
            { ItemType.ItHero,"UI/Npchead_ab/"},
            { ItemType.ItGoods,"UI/Goods_ab/"},
            { ItemType.ItTechnology,"UI/KeJi_ab/"},
            { ItemType.ItSkill,"UI/Skill_ab/"},
            { ItemType.ItSkillChip,"UI/Skill_ab/"},
            { ItemType.ItHeroChip,"UI/Npchead_ab/"},
            { ItemType.ItPlayerSkill,"UI/playerSkill_ab/"},
            { ItemType.ItTalent,"UI/Skill_ab/"},
            { ItemType.ItBuild,"UI/build_ab/"}
        };
        /// <summary>
        /// Portrait folders used by GetPic; only the NPC and hero types have portraits, so GetPic
        /// logs and returns null for every other item type.
        /// </summary>
        public static Dictionary<ItemType, string> picPaht = new Dictionary<ItemType, string> {
            { ItemType.ItNpc,"UI/Npcpic_ab_sg/"},
            { ItemType.ItHero,"UI/Npcpic_ab_sg/"},
        };

        /// <summary>
        /// Shared generator behind GetRandom; RandomVal uses its own separate instance further
        /// down.
        /// </summary>
        public static System.Random rd = new System.Random();

        /// <summary>
        /// The order of the object array is what MessagePanel reads, so new arguments must keep
        /// these positions; btnTxt2 defaults to an empty string, and that is the value passed when
        /// only one button is wanted.
        /// </summary>
        public static void ShowMessageBox(string title, string text, string btnTxt1, Action ac1 = null, Action onClose = null, string btnTxt2 = "", Action ac2 = null)
        {
            UIManager.Instance.Show(FrameType.MessagePanel, new object[]
            {
             title, text, btnTxt1, ac1, onClose, btnTxt2, ac2,
            });
        }

        public static void ShowItemTip(string title, string des, string back, IList<int> items, Action onOk, Action onCancle = null)
        {
            UIManager.Instance.Show(FrameType.ItemTipPanel, new object[]
            {
             title, des,back,items, onOk, onCancle,
            });
        }

        public static void ShowHint(string content)
        {
            UIManager.Instance.Show(FrameType.HintPanel, new object[]
           {
              content,
           });                     
        }

        /// <summary>
        /// Error code 1 gets its own fixed message; any other code is cast to Data.ErrorCode and
        /// its enum name is put into the hint, so an undefined value shows up as a bare number.
        /// </summary>
        public static void ShowHint(int errorcode)
        {
            if (errorcode == 1)
            {
                UIManager.Instance.Show(FrameType.HintPanel, new object[]
                {
                    "代码错误!",
                });         
            }
            else
            {
                UIManager.Instance.Show(FrameType.HintPanel, new object[]
                {
                    "条件不满足," + ((Data.ErrorCode)errorcode).ToString() + "!",
                });
            }
        }

        public static void AddEventTip(TipEventType tipEvent, FuncParam funcParam)
        {
        }

        /// <summary>
        /// When total is zero or negative, the caller is asking for the player's current balance of
        /// costType, and maxCount is then derived from it: for example a balance of 1050 at price
        /// 100 gives maxCount 10. If that leaves nothing affordable, a hint is shown and the panel
        /// is not opened.
        /// </summary>
        public static void ShowQuickBuyPanel(int itemId, long total, int maxCount, int price, int costType, string title, Action<FuncParam> ok_back)
        {
            if (total <= 0)
            {
                total = Game.localPlayer.OpAttr(0, costType,(AttributeType)costType, AttrOp.GetVal,default(FuncParam));
                maxCount = (int)(total / price);
            }
            if (maxCount <= 0)
            {
                ShowHint(string.Format(GetStringByKey("asset_not_des"), GetItemName(costType)));
                return;
            }
            UIManager.Instance.Show(FrameType.QuickBuyPanel, new object[]
            {
               itemId,total,maxCount,price,costType,title,ok_back
            });                           
        }

        /// <summary>
        /// Pending loading tasks are cleared first, so tasks left from an earlier switch never run.
        /// Coming from Login, config, player info and atlases are queued ahead of the city load,
        /// because the city task comes after them in the queue.
        /// </summary>
        public static void SwitchToCityScene()
        {
            SceneSkip.Instance.ClearTask();
            LoadingTask task = null;
            if (SceneSkip.Instance.curScene == SceneType.Login)
            {
                task = new LoadConfigTask(1.0f, false, false);
                SceneSkip.Instance.AddTaskLoading(task);

                task = new GetPlayerInfoTask(1.0f, false, false);
                SceneSkip.Instance.AddTaskLoading(task);
                task = new LoadAtlaTask(1.0f, false, false);
                SceneSkip.Instance.AddTaskLoading(task);
            }

            task = new LoadCityTask(1.0f, false, true);
            SceneSkip.Instance.AddTaskLoading(task);

            SceneSkip.Instance.GoScene(SceneType.Main, true, "");
        }

        /// <summary>
        /// Only acts while the current scene is Login, and only for the names "city" and "map"; any
        /// other name, or a call from any other scene, does nothing.
        /// </summary>
        public static void SwitchScene(string sceneName)
        {
            if (SceneSkip.Instance.curScene == SceneType.Login)
            {
                if(sceneName == "city" || sceneName == "map")
                {
                    if (sceneName == "city")
                    {
                        SwitchToCityScene();
                    }
                    else
                    {
                        SwitchToMapScene();
                    }
                    return;
                }               
            }
        }

        /// <summary>
        /// Unlike the city and map loads, the battle task is built with its second flag set to
        /// true, and the scene name is passed through to GoScene.
        /// </summary>
        public static void SwitchToBattleScene(string sceneName)
        {
            SceneSkip.Instance.ClearTask();
            LoadingTask task = new LoadBattleTask(1.0f, true, true);
            SceneSkip.Instance.AddTaskLoading(task);

            SceneSkip.Instance.GoScene(SceneType.Battle, true, sceneName);
        }

        public static void SwitchToMapScene()
        {
            SceneSkip.Instance.ClearTask();
            LoadingTask task = new LoadFieldTask(1.0f, false, true);
            SceneSkip.Instance.AddTaskLoading(task);

            SceneSkip.Instance.GoScene(SceneType.Map, true, "");
        }

        /// <summary>
        /// Resets scale to one and flattens z to zero while keeping the local x and y, so a newly
        /// parented UI object sits on its canvas plane.
        /// </summary>
        public static void ResetUI(this GameObject ui)
        {

            ui.transform.localScale = Vector3.one;
            ui.transform.localPosition = new Vector3(ui.transform.localPosition.x, ui.transform.localPosition.y, 0f);
        }

        public static Vector2 WorldToCanvasPos(Canvas canvas, Vector3 world)
        {
            // Screen-space-overlay canvases must be given a null camera by RectTransformUtility;
            // every other render mode converts through the canvas's worldCamera.
            Camera cam = canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
            canvas.transform as RectTransform, RectTransformUtility.WorldToScreenPoint(cam, world), cam,
            out Vector2 screenPos);
            return screenPos;
        }

        /// <summary>
        /// Reused by IsPointUIGameObject so the raycast does not allocate a new list on each call;
        /// it is cleared before every raycast so hits from the previous call are not counted.
        /// </summary>
        static List<RaycastResult> results = new List<RaycastResult>();
        public static bool IsPointUIGameObject(Vector2 screenPos)
        {
            if (EventSystem.current == null)
                return false;

            PointerEventData eventData = new PointerEventData(EventSystem.current);
            eventData.position = new Vector2(screenPos.x, screenPos.y);
            results.Clear();
            EventSystem.current.RaycastAll(eventData, results);
            return results.Count > 0;
        }

        /// <summary>
        /// Projects through the world camera's viewport into the UI camera's world space, then into
        /// the local space of uiObj's parent, so the object lines up on screen whichever camera
        /// draws it; z is zeroed to keep it on the canvas plane.
        /// </summary>
        public static void SetWorldToUILocalPos(Transform uiObj, Vector3 worldPos, Camera worldCamera, Camera uiCamera)
        {
            Vector3 pos = worldCamera.WorldToViewportPoint(worldPos);
            pos = uiCamera.ViewportToWorldPoint(pos);
            pos = uiObj.parent.InverseTransformPoint(pos);
            pos.z = 0f;
            uiObj.localPosition = pos;
        }
        /// <summary>
        /// Shared buffer that GetPlayerSkillDes uses to collect the text inside a placeholder; it
        /// is cleared at each opening brace.
        /// </summary>
        static StringBuilder str1 = new StringBuilder(20);
        static void GetSkillDes(this SkillConfig skillConfig, int skillLv, HeroConfig heroConfig, int heroStar, int heroLv, StringBuilder skillDes, ref string explain)
        {
        }

        public static void GetSkillDes(this SkillConfig skillConfig, int skillLv, HeroConfig heroConfig, int heroStar, int heroLv, StringBuilder skillDes, StringBuilder skillDes2)
        {
        }

        public static void GetSkillSimple(int skillId, StringBuilder des)
        {
        }

        /// <summary>
        /// Copies explain into des with every {...} segment removed; "/{" is an escape that turns
        /// the already copied '/' into '{' and keeps the following text. Example: "a{x}b/{c}"
        /// becomes "ab{c}", because the closing brace after c arrives with no open placeholder and
        /// is copied as a plain character.
        /// </summary>
        public static void RemoveDesParam(ref string explain, StringBuilder des)
        {
            if (explain == null) return;
            int matchNum = -1;
            for (int i = 0; i < explain.Length; ++i)
            {
                char ch = explain[i];
                switch (ch)
                {
                    case '{':
                        if (i > 0 && explain[i - 1] == '/')
                            des[des.Length - 1] = ch;
                        else
                            matchNum = i;
                        break;
                    case '}':
                        if (matchNum >= 0)
                            matchNum = -1;
                        else
                            des.Append(ch);
                        break;
                    default:
                        if (matchNum < 0)
                            des.Append(ch);
                        break;
                }
            }
        }

        /// <summary>
        /// Types 1, 2 and 3 select war, fazhan and fuzhu; any other type gives 0, which makes
        /// HeroPower 0 for that type.
        /// </summary>
        public static int GetHeroAttrVal(this HeroConfig heroConfig, int type)
        {
            switch (type)
            {
                case 1:
                    return heroConfig.war;
                case 2:
                    return heroConfig.fazhan;
                case 3:
                    return heroConfig.fuzhu;
            }
            return 0;
        }

        public static string GetHeroAttrToString(int type)
        {
            switch (type)
            {
                case 1:
                    return "战争";
                case 2:
                    return "发展";
                case 3:
                    return "辅助";
            }
            return "";
        }

        /// <summary>
        /// Types 1 to 3 load their own icon; any other value falls back to the generic attribute
        /// icon instead of returning null.
        /// </summary>
        public static Sprite GetHeroAttrToSprite(int type)
        {
            switch (type)
            {
                case 1:
                    return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/tb_war");                    
                case 2:
                    return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/tb_fazhan");                   
                case 3:
                    return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/tb_fuzhu");                   
            }
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/tb_attr");          
        }

        public static Sprite GetLockSprite()
        {
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/lock");
        }
        
        /// <summary>
        /// The frame sprite name is built from the item's quality, so each quality value needs a
        /// matching item_frame_ sprite in the common atlas.
        /// </summary>
        public static Sprite GetPzToFrame(this ItemConfig itemConfig)
        {
            if (itemConfig == null) return null;
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/item_frame_" + itemConfig.quality);
        }

        public static Sprite GetPzToBg(this ItemConfig itemConfig)
        {
            if (itemConfig == null) return null;
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/item_bg_" + itemConfig.quality);
        }

        /// <param name="heroConfig"></param>
        /// <param name="star">星级</param>
        /// <param name="lv">等级</param>
        /// <returns></returns>
        public static int HeroPower(this HeroConfig heroConfig, int type, int star, int lv)
        {
            // Power is attr × (1 + 0.005·xishu·(star−1)) × (1 + 0.01·(6 + 0.1·xishu))^(lv/4),
            // truncated. Example: attr 100, xishu 10, star 3, lv 20 gives 100 × 1.1 × 1.07^5 ≈
            // 154.28, so 154.
            int power = (int)(GetHeroAttrVal(heroConfig, type) * (1f + 0.005f * heroConfig.xishu * (star - 1)) * Math.Pow(1 + 0.01 *( 6.0 + 0.1 * heroConfig.xishu),lv * 0.25));
            return power;
        }

        /// <summary>
        /// Total power is the sum of the three typed powers, each truncated on its own before they
        /// are added.
        /// </summary>
        public static int HeroPower(this HeroConfig heroConfig, int star, int lv)
        {
            return HeroPower(heroConfig, 1, star, lv) + HeroPower(heroConfig, 2, star, lv) + HeroPower(heroConfig, 3, star, lv);
        }

        /// <summary>
        /// Looks up the character config only to confirm that npcid exists; when it does and a Text
        /// is given, the NPC's localized item name is written into it.
        /// </summary>
        public static void MeetNpc(int npcid, int index,Text text = null)
        {
            var cf = ConfigManager.Instance.Get<CharacterConfig>(npcid);
            if(cf == null)
            {
                Debug.Log(string.Format("MeetNpc, 不存在npc {0}", npcid));
                return;
            }
            if(text != null)
                text.text = GetItemName(npcid);
        }

        /// <summary>
        /// Attribute values are stored in tenths and shown with one decimal: 125 becomes "12.5".
        /// </summary>
        public static string AttrValToString(int attrVal)
        {
            float v = attrVal * 0.1f;
            return v.ToString("f1");
        }

        /// <summary>
        /// 获取没有得到的武将的配置 等级为1的
        /// </summary>
        public static void GetNotOwnHeroConfigs(List<CharacterLevelConfig> ls)
        {        
            // Appends, without clearing ls first, the level-1 rows (Id2 == 1) whose Id lies
            // between 142000 and 142999 and which the local player does not own.
            foreach(var item in ConfigManager.Instance.GetAll2<CharacterLevelConfig>())
            {
                if(item.Id2 == 1 && item.Id >= 142000 && item.Id <= 142999 && Game.localPlayer.FindHero(item.Id) == null)
                {
                    ls.Add(item);
                }
            }
        }

        /// <summary>
        /// upgrade_cost is read as (item id, amount) pairs; the amount paired with this character's
        /// chip id (Id + 100000) is returned, and a config with no costs or no chip entry needs 0.
        /// </summary>
        public static int GetNeedChipCount(this CharacterLevelConfig cf)
        {
            if (cf.upgrade_cost == null) return 0;
            int chip = IdToChip(cf.Id);
            for(int i = 1;i < cf.upgrade_cost.Length; i += 2)
            {
                if (cf.upgrade_cost[i - 1] == chip){
                    return cf.upgrade_cost[i];
                }
            }
            return 0;
        }

        public static Sprite GetUnlockWayPic(int way)
        {
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/unlock_way_" + way);
           
        }

        /// <summary>
        /// Counts how many entries of ConstConfig 54's a1 list lv has reached, stopping at the
        /// first entry lv is below. With a1 = [1, 10, 30] and lv 15 the result is 2; reaching every
        /// entry returns a1.Count.
        /// </summary>
        public static int HeroSkillSeatCount(int lv)
        {
            var buildingCf = ConfigManager.Instance.Get<ConstConfig>(54);
            for (int i = 0;i < buildingCf.a1.Count; ++i){
                if(lv < buildingCf.a1[i]){
                    return i;
                }
            }
            return buildingCf.a1.Count;
        }

        /// <summary>
        /// The star table is chosen by the hero item's quality, and per is indexed by the current
        /// star; -1 means there is no next star.
        /// </summary>
        public static int NeedChipToNextStar(this HeroConfig heroConfig, int star)
        {
            var itemConfig = ConfigManager.Instance.Get<ItemConfig>(heroConfig.Id);
            var cf = ConfigManager.Instance.Get<HeroStarConfig>((int)itemConfig.quality);
            if(cf.per.Length <= star)
            {
                return -1;
            }
            return cf.per[star];
        }

        /// <summary>
        /// Reads the experience column that matches the hero's item quality 1 to 5 from the row for
        /// the current level; any other quality gives -1.
        /// </summary>
        public static int NeedHeroExpToNextLv(this HeroConfig heroConfig, int lv)
        {
            var cf = ConfigManager.Instance.Get<HeroLevelConfig>(lv);
            var itemConfig = ConfigManager.Instance.Get<ItemConfig>(heroConfig.Id);
            if(itemConfig.quality == 1)
            {
                return cf.green;
            }
            else if(itemConfig.quality == 2)
            {
                return cf.blue;
            }
            else if (itemConfig.quality == 3)
            {
                return cf.purple;
            }
            else if (itemConfig.quality == 4)
            {
                return cf.orange;
            }
            else if (itemConfig.quality == 5)
            {
                return cf.golden;
            }
            return -1;
        }

        /// <summary>
        /// Turns on the first star children of parent and turns off the rest. With isChild set, it
        /// toggles each child's first child, so the empty star frame stays visible.
        /// </summary>
        public static void RefreshStar(GameObject parent, int star, bool isChild = true)
        {
            for (int i = 0; i < parent.transform.childCount; ++i)
            {
                if (i < star)
                {
                    if(isChild)
                        parent.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
                    else
                        parent.transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    if (isChild)
                        parent.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
                    else
                        parent.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// index is 1-based and reads the same ConstConfig 54 list as HeroSkillSeatCount, so seat 3
        /// unlocks at a1[2].
        /// </summary>
        public static int HeroSkillSeatUnlockLv(int index)
        {
            var constConfig = ConfigManager.Instance.Get<ConstConfig>(54);
            
            return constConfig.a1[index - 1];
        }

        /// <summary>
        /// 道具大数量转小数量
        /// </summary>
        public static bool NeedItems(int val, int itemStartId, int itemEndId, List<int> ls)
        {
            // Fills ls with (item id, count) pairs from the player's stock of ids itemStartId to
            // itemEndId, each worth params1[0] units, to cover val. The first pass walks from
            // itemEndId down; the second pass adds one more piece when a remainder is left.
            ItemConfig itemConfig = null;
            //从小的遍历
            for (int i = itemEndId; i >= itemStartId; --i)
            {
                int count = (int)Game.localPlayer.OpAttr(0L,i, AttributeType.Count,  AttrOp.GetVal, default(FuncParam));

                if (count > 0)
                {
                    itemConfig = ConfigManager.Instance.Get<ItemConfig>(i);
                    int allVal = count * itemConfig.params1[0];

                    // When this id alone holds more than is still needed, only the whole pieces
                    // that fit are taken, and the remainder is left for the ids still to come.
                    // Example: 5 pieces worth 100 each and val 250 give (id, 2), leaving 50.
                    if (allVal > val)
                    {
                        //买的比需要的多出来多少个小的道具足够用
                        int needCount = val / itemConfig.params1[0];

                        if(needCount > 0)
                        {
                            ls.Add(i);
                            ls.Add(needCount);
                            val -= (needCount * itemConfig.params1[0]);
                        }
                    }
                    else
                    {
                        ls.Add(i);
                        ls.Add(count);
                        val -= allVal;
                    }

                    if(val <= 0)
                    {
                        break;
                    }
                }
            }

            if (val > 0)
            {
                // Looks, from itemStartId upward, for the first id whose single piece covers the
                // remainder and of which the player still holds a spare. Its count in ls is raised
                // by one, or a new (id, 1) pair is added. Example: a remainder of 20 with one
                // 100-unit piece still spare adds one piece, so the picked items exceed val.
                for (int i = itemStartId; i <= itemEndId; ++i)
                {
                    itemConfig = ConfigManager.Instance.Get<ItemConfig>(i);
                    if(val <= itemConfig.params1[0])
                    {
                        int count = (int)Game.localPlayer.OpAttr(0L, i, AttributeType.Count, AttrOp.GetVal, default(FuncParam));
                        if (count > 0)
                        {
                            int j = 0;
                            for(;j < ls.Count; j += 2)
                            {
                                if (ls[j] == i)
                                {
                                    // When taking one more of this id would exceed what the player
                                    // holds, the scan of ls stops early; j is then still inside
                                    // the list, so nothing is appended and the outer loop tries
                                    // the next id.
                                    if (ls[j + 1] + 1 > count)
                                    {
                                        break;
                                    }
                                    ls[j + 1] += 1;
                                    return true;
                                }
                            }

                            if(j >= ls.Count)
                            {
                                ls.Add(i);
                                ls.Add(1);

                                return true;
                            }
                        }
                    }
                }
               
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both times are offsets in milliseconds from the default DateTime, and only their Year
        /// parts are subtracted, so month and day do not affect the age.
        /// </summary>
        public static int PlayerAge(long birthday)
        {
            DateTime birth = date.AddMilliseconds(birthday);
            return date.AddMilliseconds(Game.gameTime).Year - birth.Year;
        }
        /// <summary>
        /// Default DateTime (DateTime.MinValue), which serves as the zero point for the millisecond
        /// timestamps in the date helpers below, except DateToString2, which uses TimeHelper.epoch.
        /// </summary>
        static DateTime date = new System.DateTime();

        public static int oneDayTotalSec = 24 * 60 * 60;
        public static int oneHourTotalSec = 60 * 60;
        public static int oneMinuteTotalSec = 60;

        /// <summary>
        /// The prefix is the s1 text of ConstConfig 12, followed by year, month and day in the
        /// layout of the format string.
        /// </summary>
        public static string DateToString(long time)
        {
            var d = date.AddMilliseconds(time);
            var cf = ConfigManager.Instance.Get<ConstConfig>(12);
            return string.Format("{0}{1}年 {2}月{3}日",cf.s1,d.Year,d.Month, d.Day);
        }

        /// <summary>
        /// Uses TimeHelper.epoch as its zero point rather than the shared date field, so the same
        /// input can give a different calendar date than DateToString.
        /// </summary>
        public static string DateToString2(long time)
        {
            var d = TimeHelper.epoch.AddMilliseconds(time);
            return d.ToString();
        }

        public static string DateToString3(long time)
        {
            var d = date.AddMilliseconds(time);
            return string.Format("{0:T}", d);
        }

        /// <summary>
        /// Counts calendar month boundaries between the two times and ignores the day of the month.
        /// Example: November of year 3 to February of year 5 gives (5−3−1)·12 + (12−11) + 2 = 15;
        /// swapping the arguments gives −15.
        /// </summary>
        public static int DifferMonth(long t1, long t2)
        {
            DateTime d1 = date.AddMilliseconds(t1);
            DateTime d2 = date.AddMilliseconds(t2);
            int differ = 0;
            if (d2.Year == d1.Year)
            {
                differ =  d2.Month - d1.Month;
            }
            else if(d2.Year > d1.Year)
            {
                differ = (d2.Year - d1.Year - 1) * 12 + (12 - d1.Month) + d2.Month;
            }
            else
            {
                differ = -((d1.Year - d2.Year - 1) * 12 + (12 - d2.Month) + d1.Month);
            }

            return differ;
        }

        /// <summary>
        /// 当前是几日
        /// </summary>
        /// <param name="t1"></param>
        /// <returns></returns>
        public static int DayOfMonth(long t1)
        {
            var d1 = date.AddMilliseconds(t1);
            return d1.Day;
        }

        /// <summary>
        /// Compares year and day-of-year, so two times on the same calendar date count as the same
        /// day whatever their clock times.
        /// </summary>
        public static bool IsSameDay(long t1, long t2)
        {
            DateTime d1 = date.AddMilliseconds(t1);
            DateTime d2 = date.AddMilliseconds(t2);
            return d1.Year == d2.Year && d1.DayOfYear == d2.DayOfYear;
        }

        /// <summary>
        /// 剩余时间
        /// </summary>
        public static string TimeToString(int sec)
        {
            if(sec <= 0)
            {
                return "0";
            }
            string str = "";
            if(sec >= oneDayTotalSec)
            {
                str = sec / oneDayTotalSec + "天";
                sec %= oneDayTotalSec;
            }
            if (sec >= oneHourTotalSec)
            {
                int val = sec / oneHourTotalSec;
                str +=  val + "小时" ;
                sec %= oneHourTotalSec;
            }
            if (sec >= oneMinuteTotalSec)
            {
                int val = sec / oneMinuteTotalSec;
                str += val + "分" ;
                sec %= oneMinuteTotalSec;
            }

            if(sec > 0)
                str += sec + "秒"; 
            return str;
        }

        public static string TimeToString(long msec)
        {
            // Milliseconds are rounded up to whole seconds, so 1001 ms is shown as 2 seconds and
            // any positive remainder never shows as "0".
            return TimeToString((int)((msec + 999) / 1000));
        }

        public static Sprite GetPlayerIcon(int iconId)
        {
            return GetPlayerIcon(ConfigManager.Instance.Get<PlayerConfig>(iconId));
        }

        public static Sprite GetPlayerIcon(PlayerConfig playerConfig)
        {
            if (playerConfig == null) return null;
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Playerhead_ab/" + playerConfig.icon);
        }

        public static Sprite GetPlayerPic(int iconId)
        {
            return GetPlayerPic(ConfigManager.Instance.Get<PlayerConfig>(iconId));
        }

        public static Sprite GetPlayerPic(PlayerConfig playerConfig)
        {
            if (playerConfig == null) return null;
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Playerpic_ab_sg/" + playerConfig.pic);
        }
        /// <summary>
        /// A sex value of 0 selects the female icon; every other value selects the male one.
        /// </summary>
        public static Sprite GetSexIcon(int sex)
        {
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/" + (sex == 0 ? "female":"male"));
        }

        public static int GetPlayerNextLvExp(int curLv)
        {
            var cf = ConfigManager.Instance.Get<PlayerLevelConfig>(curLv);
            return cf.exp;
        }

        /// <summary>
        /// Levels past the last PlayerLevelConfig row count as maximum, so the number of rows is
        /// taken as the level cap.
        /// </summary>
        public static bool IsPlayerMaxLv(int curLv)
        {
            var cf = ConfigManager.Instance.GetAll<PlayerLevelConfig>();
           
            return curLv >= cf.Length;
        }

        /// <summary>
        /// Expands the skill's localized description: a placeholder whose text starts with 'x'
        /// becomes EffectToString of the level's num array, and one that starts with 't' becomes
        /// its time. Other placeholders are dropped, and "/{" is an escape as in RemoveDesParam.
        /// Example: "{x} for {t}s" with num [1500, 1250] and time 5 gives "12.50% for 5s".
        /// </summary>
        public static void GetPlayerSkillDes(int cid, int lv, StringBuilder skillDes)
        {
            string str = GetItemDes(cid);

            int matchNum = -1;
            var sk = ConfigManager.Instance.Get<PlayerSkillConfig>(cid, lv);
            for (int i = 0; i < str.Length; ++i)
            {
                char ch = str[i];
                switch (ch)
                {
                    case '{':
                        if (i > 0 && str[i - 1] == '/')
                        {
                            skillDes[skillDes.Length - 1] = ch;
                        }
                        else
                        {
                            str1.Clear();
                            matchNum = i;
                        }
                        break;
                    case '}':
                        if (matchNum >= 0)
                        {
                            matchNum = -1;
                            // The placeholder's first character picks the value; sk is looked up
                            // by skill id and level, and when it is null the placeholder produces
                            // no text.
                            if (str1[0] == 'x')
                            {                                         
                                if (sk != null)
                                {
                                    if (sk.num != null)
                                        skillDes.Append(EffectToString(sk.num));                                   
                                }                                                                        
                            }
                            else if(str1[0] == 't')
                            {
                                if (sk != null)
                                    skillDes.Append(sk.time);
                            }
                        }
                        else
                            skillDes.Append(ch);
                        break;
                    default:
                        if (matchNum >= 0)
                            str1.Append(ch);
                        else
                            skillDes.Append(ch);
                        break;
                }
            }
        }

        /// <summary>
        /// 获取道具显示值
        /// </summary>
        public static string GetItemShowVal(int cid)
        {
            // The item type, taken from the id range, picks which config holds showVal: food shows
            // it as a duration in seconds, boxes show it as an abbreviated amount, and every other
            // type shows nothing.
            var ic_type = GetItemType(cid);

            if (ic_type == ItemType.ItFood)
            {
                var cf = ConfigManager.Instance.Get<ConsumablesConfig>(cid);

                if (cf.showVal <= 0)
                    return string.Empty;
                else
                    return TimeToString(cf.showVal);
            }
            else if (ic_type == ItemType.ItBox)
            {
                var cf = ConfigManager.Instance.Get<BoxConfig>(cid);

                if (cf.showVal <= 0)
                    return string.Empty;
                else
                {
                    return AssetToString(cf.showVal);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Items is read as (item id, bought count) pairs; no shop record, or no entry for the id,
        /// counts as 0 bought.
        /// </summary>
        public static int GetBuyCount(this ActivityShopBuyInfo shop, int itemId)
        {
            if (shop == null)
                return 0;
            for (int i = 0; i < shop.Items.Count; i += 2)
            {
                if (shop.Items[i] == itemId)
                    return shop.Items[i + 1];
            }
            return 0;
        }

        public static Sprite GetIcon(int itemId)
        {
            var ic = ConfigManager.Instance.Get<ItemConfig>(itemId);

            if (ic == null)
            {
                Debug.LogError(string.Format("不存在道具id {0}", itemId));
                return null;
            }

            return GetIcon(ic);
        }

        /// <summary>
        /// Both an atlas entry for the item's type and a non-empty sprite name are required; when
        /// either is missing the error is logged and null is returned instead of loading a bad
        /// path.
        /// </summary>
        public static Sprite GetIcon(ItemConfig ic)
        {
            var type = GetItemType(ic.Id);

            if (atlasPaht.ContainsKey(type) && !string.IsNullOrEmpty(ic.sprite))
            {
                return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>(atlasPaht[type] + ic.sprite);
            }
            else
            {
                Debug.LogError(string.Format("id:{0} ItemType:{1}不存在图集", ic.Id, type.ToString()));
                return null;
            }
        }

        public static Sprite GetGunIcon(int id)
        {
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Sign_ab/" + string.Format("gun_{0}", id));
        }

        public static string GetItemName(ItemConfig ic)
        {
            return GetStringByKey("item_" + ic.Id);
        }

        public static string GetItemName(int itemId)
        {
            return GetStringByKey("item_" + itemId);
        }

        /// <summary>
        /// Descriptions and names share the language table under the des_ and item_ key prefixes; a
        /// missing key gives null from GetStringByKey.
        /// </summary>
        public static string GetItemDes(int itemId)
        {
            return GetStringByKey("des_" + itemId);
        }

        /// <summary>
        /// Each of the four id pairs (for example 314 and 214) maps to one fixed item's name; any
        /// other id gives an empty string.
        /// </summary>
        public static string GetResTianName(int res)
        {
            if(res == 314 || res == 214)
            {
                return GetStringByKey("item_" + 112020);
            }
            else if (res == 313 || res == 213)
            {
                return GetStringByKey("item_" + 112019);
            }
            else if (res == 315 || res == 215)
            {
                return GetStringByKey("item_" + 112021);
            }
            else if (res == 316 || res == 216)
            {
                return GetStringByKey("item_" + 112022);
            }
            return string.Empty;
        }

        /// <summary>
        /// The opened-box sprite is the closed sprite's name with "open" appended, in the same
        /// atlas; the box config must exist, since its sprite is read without a null check.
        /// </summary>
        public static Sprite GetOpenBoxIcon(int boxId)
        {
            var ic = ConfigManager.Instance.Get<ItemConfig>(boxId);

            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Cailiao_ab/" + ic.sprite + "open");
        }

        public static Sprite GetPic(int itemId)
        {
            var ic = ConfigManager.Instance.Get<ItemConfig>(itemId);

            if (ic == null)
            {
                Debug.LogError(string.Format("不存在道具id {0}", itemId));
                return null;
            }

            return GetPic(ic);
        }

        public static Sprite GetPic(ItemConfig ic)
        {
            ItemType type = GetItemType(ic.Id);
            if (picPaht.ContainsKey(type) && !string.IsNullOrEmpty(ic.pic))
            {
                return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>(picPaht[type] + ic.pic);
            }
            else
            {
                Debug.LogError(string.Format("id:{0} ItemType:{1}不存在图集", ic.Id, type.ToString()));
                return null;
            }
        }

        public static bool IsChip(int itemId)
        {
            var type = GetItemType(itemId);

            return (type == ItemType.ItHeroChip || type == ItemType.ItSkillChip);
        }

        public static Sprite GetChipFrame(int itemId)
        {
            return GetChipFrame(ConfigManager.Instance.Get<ItemConfig>(itemId));
        }

        public static Sprite GetChipFrame(ItemConfig itemConfig)
        {
            if (itemConfig == null) return null;
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/chip_fram_" + itemConfig.quality);
        }

        /// <summary>
        /// Item ids come in blocks of 10000, one per type: 142005 / 10000 + 1 = 15, so it is cast
        /// to ItemType 15. GetItemMinIdByType and GetItemMaxIdByType invert this, and give 140000
        /// to 149999 for type 15.
        /// </summary>
        public static ItemType GetItemType(int itemId)
        {
            return (ItemType)((itemId / 10000) + 1);
        }

        public static int GetItemMinIdByType(ItemType itemType)
        {
            return (((int)itemType) - 1) * 10000;
        }

        public static int GetItemMaxIdByType(ItemType itemType)
        {
            return (((int)itemType) - 1) * 10000 + 9999;
        }

        /// <summary>
        /// BuyItemCostType and BuyItemCost agree: a positive yuanbao price means diamonds at that
        /// price, otherwise gold at the gold price.
        /// </summary>
        public static AttributeType BuyItemCostType(ItemConfig icf)
        {
            if (icf.yuanbao > 0)
                return AttributeType.Diamond;
            else
                return AttributeType.Gold;
        }

        public static int BuyItemCost(ItemConfig icf)
        {
            if (icf.yuanbao > 0)
                return icf.yuanbao;
            else
                return icf.gold;
        }

        /// <summary>
        /// Adds fixed loot and then every random table's entries to the same items list as (id,
        /// amount) pairs, without clearing it first.
        /// </summary>
        public static void GetLoot(int lootId, List<int> items)
        {
            GetFixedLoot(lootId, items);
            GetRandomLoot(lootId, items);
        }

        public static void GetFixedLoot(int lootId, List<int> items)
        {
            var lc = ConfigManager.Instance.Get<LootConfig>(lootId);

            if (lc.fixed_ids != null)
            {
                // fixed_ids is read in triples, and only the first and third value of each triple
                // are copied; a trailing incomplete triple is ignored.
                for (int i = 2; i < lc.fixed_ids.Count; i += 3)
                {
                    items.Add(lc.fixed_ids[i - 2]);
                    items.Add(lc.fixed_ids[i]);
                }
            }
               
        }

        public static void GetRandomLoot(int lootId, List<int> items)
        {
            var lc = ConfigManager.Instance.Get<LootConfig>(lootId);

            if (lc.ids_1 != null)
            {
                GetRandomLoot(lc.ids_1, items);
            }

            if (lc.ids_2 != null)
            {
                GetRandomLoot(lc.ids_2, items);
            }

            if (lc.ids_3 != null)
            {
                GetRandomLoot(lc.ids_3, items);
            }

            if (lc.ids_4 != null)
            {
                GetRandomLoot(lc.ids_4, items);
            }
        }

        /// <summary>
        /// Each random table is read in groups of four, and the first and fourth values become an
        /// (id, amount) pair, so every possible drop is listed without rolling any chance.
        /// </summary>
        private static void GetRandomLoot(List<int> loots, List<int> items)
        {
            for (int i = 3; i < loots.Count; i += 4)
            {
                items.Add(loots[i - 3]);
                items.Add(loots[i]);
            }
        }

        //随机获得
        static System.Random random = new System.Random();
        /// <summary>
        /// Upper bound is exclusive, as with System.Random.Next: RandomVal(1, 6) returns 1 to 5.
        /// </summary>
        public static int RandomVal(int start, int end)
        {
            return random.Next(start, end);
        }

        /// <summary>
        /// Captures whatever follows "sprite=" up to the first '&gt;' so that RefreshTalkTxt can
        /// wrap each inline sprite tag in a size tag.
        /// </summary>
        public static Regex chatRegexSprite = new Regex("<sprite=(?<str>.*?)>", RegexOptions.IgnoreCase);
        public static void RefreshTalkTxt(ChatInfo chatInfo, TextMeshProUGUI tmp_txt)
        {
            string talk = chatRegexSprite.Replace(chatInfo.Talk, "<size=+15><sprite=${str}></size>");
            // chatInfo.Channel has to be a key of chatChannelNameDic, since the indexer throws on
            // a missing key; the channel and sender name get their own color tags ahead of the
            // message.
            tmp_txt.text ="<#c06be7>【" + ConstDefine.chatChannelNameDic[chatInfo.Channel] + "】</color>" + "<#e6ad25>" + chatInfo.Name + "：</color>"+ talk;
        }

        /// <summary>
        /// Wraps each axis into 1..6 with a period of six that continues smoothly across negative
        /// coordinates (x = −1 gives 6, x = 0 gives 1), then combines them into a tile index from 1
        /// to 36. Example: coord (7, −2) gives n_x 2 and n_z 5, so 4·6 + 2 = 26.
        /// </summary>
        public static int CalGroundPicIndex(Vector2 coord)
        {
            int n_x = 0, n_z = 0;
            int x = (int)coord.x;
            int z = (int)coord.y;
            if (x < 0) {
                n_x = 6 - (-x - 1) % 6;
            } else
            {
                n_x = x % 6 + 1;
            }

            if (z < 0) {
                n_z = 6 - (-z - 1) % 6;
            } else
            {
                n_z = z % 6 + 1;
            }

            int v = (n_z - 1) * 6 + n_x;

            if (v > 36)
            {
                Debug.LogError(string.Format("Coord :{0} v:{1} n_x:{2} n_z:{3}", coord.ToString(), v, n_x, n_z));
            }
            return (n_z - 1) * 6 + n_x;
        }

        public static LevelType GetLevelType(this LevelConfig cf)
        {
            return (LevelType)cf.levelType;
        }      
        public static Vector2 CalculateCoord(Vector3 pos)
        {
            // Grid and world axes are crossed and mirrored: coord.x is taken from world z and
            // counts down from maxGridZ − 1, and coord.y is taken from world x and counts down
            // from maxGridX − 1. The int cast truncates toward zero.
            return new Vector2(ConstDefine.maxGridZ - 1 - (int)((pos.z + ConstDefine.sceneOffsetZ) / ConstDefine.gridSize), ConstDefine.maxGridX - 1 - (int)((pos.x + ConstDefine.sceneOffsetX) / ConstDefine.gridSize));          
        }

        public static Vector3 CoordToPos(Vector2 coord)
        {
            Vector3 pos = Vector3.zero;
            // Gives the cell's lower world edge rather than its centre, with y left at zero; world
            // x comes from coord.y and world z from coord.x.
            pos.x = (ConstDefine.maxGridZ - 1 - coord.y) * ConstDefine.gridSize - ConstDefine.sceneOffsetZ;
            pos.z = (ConstDefine.maxGridX - 1 - coord.x) * ConstDefine.gridSize - ConstDefine.sceneOffsetX;
            return pos;
        }

        /// <summary>
        /// 回程
        /// </summary>
        public static void GoHome(long fieldArmyId)
        {
            // A single field army id is sent in a message whose Ids field is a list.
            var msg = new C2Map_ReturnTroopMessage();
            msg.Ids.Add(fieldArmyId);
            ClientNetwork.Instance.Send(msg, SessionType.Gate);
        }

        public static Sprite GetMapElemIcon(int index)
        {
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/" + string.Format("map_icon_{0}", index));
        }

        /// <summary>
        /// Returns null rather than the key when no language row exists, so every name and
        /// description helper built on it can return null.
        /// </summary>
        public static string GetStringByKey(string key)
        {
            var lc = Base.Config.ConfigManager.Instance.Get<Base.Config.LanguageConfig>(key);
            if (lc != null)
            {
                return lc.content;
            }
            else
            {
                return null;
            }
        }

        public static string GetStringById(int id)
        {
            var lc = Base.Config.ConfigManager.Instance.Get<Base.Config.LanguageConfig>(id);
            if (lc != null)
            {
                return lc.content;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Separator for event strings, shared by DoEvents and DoAction.
        /// </summary>
        static char[] splitChar = new char[] { '|' };
        public static void DoEvents(string[] triggerEvent)
        {
            if (triggerEvent == null || triggerEvent.Length == 0)
                return;
            string[] param;
            foreach (var events in triggerEvent)
            {
                // Splits only at the first '|' so that DoAction receives the rest whole and splits
                // it itself. Example: "act|1|2" runs action "act" with parameters ["1", "2"];
                // "act" alone runs it with null parameters.
                param = events.Split(splitChar, 2);
                DoAction(param[0], param.Length > 1 ? param[1] : null);
            }
        }

        public static void DoAction(string actionName, string eventParam)
        {
            string[] param = eventParam == null ? null : eventParam.Split(splitChar);
            FuncDispatcher.Instance.Run(actionName, param);
        }

        /// <summary>
        /// Chip ids sit 100000 above the item id: 142005 becomes 242005, and ChipToId reverses it.
        /// </summary>
        public static int IdToChip(int cid)
        {
            return cid + 100000;
        }

        public static int ChipToId(int cid)
        {
            return cid - 100000;
        }

        public static int TotalSpaceCount()
        {
            var c1 = ConfigManager.Instance.Get<ConstConfig>(19);
            // Adds the i1 value of ConstConfig 19 to the number of entries in its a1 list, less
            // one.
            return c1.i1 + c1.a1.Count - 1;
        }

        /// <summary>
        /// 获得商品出售的价格
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static int GoodsSellPrice(this CitySystem city, int cid)
        {
            var gc = ConfigManager.Instance.Get<ConstConfig>(21);

            var ic = ConfigManager.Instance.Get<GoodsConfig>(cid);
            if (city.IsOutputGoods(cid))
            {
                return ic.sale_price * gc.i2 / 100;
            }
            else
            {
                var gbr = city.FindBuyRecord(cid);
                if (gbr != null)
                {
                    return SellPrice(ic.sale_price, gc.i1, gbr.PriceLv);                   
                }
                else
                {
                    return ic.sale_price;
                }
            }
        }

        /// <summary>
        /// For goods that are not output, the result is the same i1 × PriceLv percent that
        /// SellPrice subtracts, so the shown figure matches GoodsSellPrice; output goods return i2.
        /// </summary>
        public static int GoodsSellPriceReducePercent(this CitySystem city, int cid)
        {
            var gc = ConfigManager.Instance.Get<ConstConfig>(21);

            if (city.IsOutputGoods(cid))
            {
                return gc.i2;
            }
            else
            {
                var gbr = city.FindBuyRecord(cid);
                if (gbr != null)
                {
                    return gc.i1 * gbr.PriceLv;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Walks the same price tiers as GetSellGold but returns only the unit price of the tier
        /// the last unit falls in. With a1 = [10, 30], i1 = 5, price 100, no record and count 25,
        /// the sale reaches tier 1, so the result is 95.
        /// </summary>
        public static int GetSellPrice(this CitySystem city, int cid, int count)
        {
            var gc = ConfigManager.Instance.Get<ConstConfig>(21);

            var ic = ConfigManager.Instance.Get<GoodsConfig>(cid);
            if (city.IsOutputGoods(cid))
            {
                return ic.sale_price * gc.i2 / 100;
            }
            else
            {
                var gbr = city.FindBuyRecord(cid);
                int lv;
                int sellCount;
                if (gbr != null)
                {
                    lv = gbr.PriceLv;
                    sellCount = gbr.Count;
                }
                else
                {
                    lv = 0;
                    sellCount = 0;
                }

                int curCount = 0;
                int val = 0;
                // a1 holds cumulative sold-count thresholds, one per price level; the units still
                // left at the current level are its threshold minus what has already been sold.
                if (lv < gc.a1.Count)
                {
                    curCount = gc.a1[lv] - sellCount;
                    if (curCount > 0)
                    {
                        curCount = curCount > count ? count : curCount;
                        val = SellPrice(ic.sale_price, gc.i1, lv);
                        count -= curCount;
                    }
                }
                while (count > 0)
                {
                    if (lv + 1 < gc.a1.Count)
                    {
                        curCount = gc.a1[lv + 1] - gc.a1[lv];
                        curCount = curCount > count ? count : curCount;
                        val = SellPrice(ic.sale_price, gc.i1, ++lv);
                        count -= curCount;
                    }
                    else
                    {
                        // Past the last threshold, every remaining unit is priced at level
                        // a1.Count, the deepest markdown.
                        val = SellPrice(ic.sale_price, gc.i1, gc.a1.Count);
                        count = 0;
                    }
                }
                return val;
            }
        }

        /// <summary>
        /// Sums gold tier by tier for count units. With a1 = [10, 30], i1 = 5, price 100, no record
        /// and count 50: 10 × 100 + 20 × 95 + 20 × 90 = 4700.
        /// </summary>
        public static long GetSellGold(this CitySystem city, int cid, int count)
        {
            long gold = 0;
            var gc = ConfigManager.Instance.Get<ConstConfig>(21);

            var ic = ConfigManager.Instance.Get<GoodsConfig>(cid);
            if (city.IsOutputGoods(cid))
            {
                return ic.sale_price * gc.i2 / 100 * count;
            }
            else
            {
                var gbr = city.FindBuyRecord(cid);
                int lv;
                int sellCount;
                if (gbr != null)
                {
                    lv = gbr.PriceLv;
                    sellCount = gbr.Count;
                }
                else
                {
                    lv = 0;
                    sellCount = 0;
                }

                int curCount = 0;
                int val = 0;
                if (lv < gc.a1.Count)
                {
                    curCount = gc.a1[lv] - sellCount;
                    if (curCount > 0)
                    {
                        curCount = curCount > count ? count : curCount;
                        val = SellPrice(ic.sale_price, gc.i1, lv);
                        gold += val * curCount;
                        count -= curCount;
                    }
                }

                while (count > 0)
                {
                    if (lv + 1 < gc.a1.Count)
                    {
                        curCount = gc.a1[lv + 1] - gc.a1[lv];
                        curCount = curCount > count ? count : curCount;
                        val = SellPrice(ic.sale_price, gc.i1, ++lv);
                        gold += val * curCount;
                        count -= curCount;
                    }
                    else
                    {
                        val = SellPrice(ic.sale_price, gc.i1, gc.a1.Count);

                        gold += val * count;
                        count = 0; 
                    }
                }
                return gold;
            }
        }

        /// <summary>
        /// Subtracts v1·v2 percent of price with integer division: price 1000, v1 5, v2 2 gives
        /// 1000 × 90 / 100 = 900.
        /// </summary>
        public static int SellPrice(int price, int v1, int v2)
        {
            return price * (100 - v1 * v2) / 100;
        }

        /// <summary>
        /// Adds i1 percent of ConstConfig 23 on top and truncates: a price of 200 with i1 = 10
        /// gives 220.
        /// </summary>
        public static int GoodsBuyPrice(int price)
        {
            var gc = ConfigManager.Instance.Get<ConstConfig>(23);

            return (int)(price * (100 + gc.i1) * 0.01f);
        }

        public static int GoodsBuyCountLimit(int playerLv)
        {
            var gc = ConfigManager.Instance.Get<ConstConfig>(64);
            return playerLv * gc.i1;
        }

        public static string ToPercentString(float v)
        {
            return ((int)(v * 100f)) + "%";
        }

        /// <summary>
        /// The result is the smaller of the count that fits in weight and the count gold can pay
        /// for after tax, with the gold-limited count capped by the trades left today. Example:
        /// weight 1000 / 30 gives 33; gold 5000 / (100 × 1.25) gives 40, capped to 15 when the
        /// limit is 20 and 5 trades are used, so the result is 15.
        /// </summary>
        public static int GetCanBuyCount(int cid, long weight, long gold)
        {
            KnapsackSystem ks = SystemManager.Get<KnapsackSystem>();           
            GoodsConfig gc = ConfigManager.Instance.Get<GoodsConfig>(cid);
            int weightCount = (int)(weight / gc.weight);
            //根据玩家等级获得可以交易的次数
            int buyHasCount = Game.localPlayer.baseInfo.PsBuyCount;
            int buyLimitCount = GoodsBuyCountLimit(Game.localPlayer.baseInfo.Lv);
            var configConstConfig = ConfigManager.Instance.Get<ConstConfig>(25);

            var buyTax = Game.localPlayer.GetTax();
            double onePrice = gc.buy_price * (1 + buyTax);
            int goldCount = (int)(gold / onePrice);
            if (goldCount + buyHasCount > buyLimitCount)
            {
                goldCount = buyLimitCount - buyHasCount;
            }
            if (weightCount < goldCount)
            {
                return weightCount;
            }
            else
            {
                return goldCount;
            }
        }

        public static int GetIndexByTitle(int title)
        {
            var configMilitaryRank = ConfigManager.Instance.Get<ConstConfig>(30);

            return configMilitaryRank.a1.FindIndex(x => x == title);
        }

        /// <summary>
        /// a1 is read as (size bound, cost) pairs, and each new slot is charged the cost of the
        /// first pair whose bound it does not exceed; a slot beyond every bound costs nothing.
        /// Example: a1 = [50, 10, 100, 20], size 49 and three slots give 10 + 20 + 20 = 50, and
        /// with i2 = 90 the bulk discount makes it 45.
        /// </summary>
        public static int UnlockBeibaoSizeCost(int curBeibaoSize, int unlockCount)
        {
            int needCoin = 0;
            var configBackPackExtend = ConfigManager.Instance.Get<ConstConfig>(33);

            for (int i = 0; i < unlockCount; i++)
            {
                curBeibaoSize += 1;
                //查找扩容消耗配置
                for (int j = 1; j < configBackPackExtend.a1.Count; j += 2)
                {
                    //扩容目标位置小于配置目标位置时 则用这个消耗可扩容
                    if (curBeibaoSize <= configBackPackExtend.a1[j - 1])
                    {
                        needCoin += configBackPackExtend.a1[j];
                        break;
                    }
                }
            }

            if (unlockCount > 1)
            {
                needCoin = (int)(needCoin * configBackPackExtend.i2 * .01f); //总计乘以一个系数
            }

            return needCoin;
        }

        /// <summary>
        /// Bakes a model's skinned renderers into a single renderer on a new "mesh" child. The main
        /// textures are packed into one atlas, each mesh's UVs are remapped into its atlas rect,
        /// and the original child objects are destroyed. Fewer than two renderers return false and
        /// leave the model untouched.
        /// </summary>
        public static bool CombineMesh(Transform transform)
        {
            // The renderer list is taken before the "mesh" child is created, so the new renderer
            // is never combined into itself.
            var skins = transform.GetComponentsInChildren<SkinnedMeshRenderer>();
            if (skins == null || skins.Length < 2) return false;
            for (int i = 0; i < skins.Length; ++i)
            {
                skins[i].transform.localRotation = Quaternion.identity;
                skins[i].transform.localPosition = Vector3.zero;
            }
          
            CombineInstance[] combine = new CombineInstance[skins.Length];
            List<Texture2D> textures = new List<Texture2D>();
            Material material = null;
            Dictionary<SkinnedMeshRenderer, int> skinToIndex = new Dictionary<SkinnedMeshRenderer, int>();
           
            GameObject meshObj = new GameObject("mesh");
            meshObj.transform.SetParent(transform);
            meshObj.transform.localPosition = Vector3.zero;
            meshObj.transform.localScale = Vector3.one;
            meshObj.transform.localRotation = Quaternion.identity;
            meshObj.layer = LayerMask.NameToLayer("obj");

            SkinnedMeshRenderer skinnedMeshRenderer = meshObj.AddComponent<SkinnedMeshRenderer>();
            skinnedMeshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            skinnedMeshRenderer.receiveShadows = false;

            // Identical main textures are packed only once; skinToIndex remembers which atlas rect
            // each renderer's texture landed in.
            for (int i = 0; i < skins.Length;++i)
            {
                material = skins[i].sharedMaterial;
                var tx = (material.GetTexture("_MainTex") as Texture2D);
                int index = textures.FindIndex(x => x == tx);
                if(index >= 0)
                {
                    skinToIndex.Add(skins[i], index);
                }
                else
                {
                    skinToIndex.Add(skins[i], textures.Count);
                    textures.Add(tx);                    
                }
            }

            // The material of the last renderer in the list is the template for the combined
            // material, whose main texture is then swapped for the atlas.
            var newMaterial = new Material(material.shader);
            newMaterial.CopyPropertiesFromMaterial(material);
            var combineTexture = new Texture2D(1024, 1024);
            // Packs with 10 pixels of padding into an atlas of at most 1024 pixels; the returned
            // rects are in 0–1 UV space, which is what the remapping below scales into.
            var rects = combineTexture.PackTextures(textures.ToArray(), 10, 1024);
            newMaterial.SetTexture("_MainTex", combineTexture);       

            var bones = new List<Transform>();
            Transform rootBone = null;

            for (int i = 0; i < skins.Length; ++i)
            {
                // A renderer on the root itself is skipped and its combine slot stays empty; those
                // empty slots are filtered out before CombineMeshes.
                if (skins[i].transform == transform) continue;

                if(rootBone == null)
                {
                    rootBone = skins[i].rootBone;
                }

                Rect rect = rects[skinToIndex[skins[i]]];
                Mesh mesh = CreatMeshWithMesh(skins[i].sharedMesh);
                
                Vector2[] newUVs = new Vector2[mesh.uv.Length];
                for (int j = 0; j < newUVs.Length; ++j)
                {
                    Vector2 vector2 = new Vector2(rect.x + mesh.uv[j].x * rect.width, rect.y + mesh.uv[j].y * rect.height);                   
                    newUVs[j] = vector2;
                }
               
                bones.AddRange(skins[i].bones);
                mesh.uv = newUVs;
                combine[i].mesh = mesh;
                // Each mesh is moved into the new child's local space, so the combined mesh keeps
                // the pieces where they appeared in the world.
                combine[i].transform = meshObj.transform.worldToLocalMatrix * skins[i].transform.localToWorldMatrix;

                GameObject.DestroyImmediate(skins[i].gameObject);
            }

            Mesh newMesh = new Mesh();
            newMesh.CombineMeshes(Array.FindAll(combine, x => x.mesh != null), true, true);

            skinnedMeshRenderer.bones = bones.ToArray();
            skinnedMeshRenderer.rootBone = rootBone;          
            skinnedMeshRenderer.sharedMesh = newMesh;
            skinnedMeshRenderer.sharedMaterial = newMaterial;

            return true;
        }

        /// <summary>
        /// Makes an editable copy so that UVs can be rewritten without changing the shared source
        /// mesh; vertices are set first because Unity checks triangle indices against the vertex
        /// count.
        /// </summary>
        public static Mesh CreatMeshWithMesh(Mesh mesh)
        {
            Mesh meshnew = new Mesh
            {
                vertices = mesh.vertices
            };
            meshnew.name = mesh.name;
            meshnew.uv = mesh.uv;
            meshnew.uv2 = mesh.uv2;
            meshnew.uv2 = mesh.uv2;
            meshnew.bindposes = mesh.bindposes;         
            meshnew.boneWeights = mesh.boneWeights;
            meshnew.bounds = mesh.bounds;
            meshnew.colors = mesh.colors;
            meshnew.colors32 = mesh.colors32;
            meshnew.normals = mesh.normals;
            meshnew.subMeshCount = mesh.subMeshCount;
            meshnew.tangents = mesh.tangents;
            meshnew.triangles = mesh.triangles;
            return meshnew;
        }

        /// <summary>
        /// Adds the hero attribute in whole hundreds times ary[1] times level to ary[0], then
        /// scales by 1e-5. Example: [5000, 20], attribute 350 and level 4 give 5000 + 3·20·4 =
        /// 5240, so 0.0524; CalBuff returns 5240 unscaled.
        /// </summary>
        public static double CalBuff000001(int[] ary, int heroAttr, int lv)
        {
            if (ary.Length > 1)
            {
                return (ary[0] + (long)(heroAttr / 100)*(long)ary[1] * lv) * 0.00001d;
            }
            else
            {
                return (ary[0]) * 0.00001d;
            }
        }

        public static double CalBuff(int[] ary, int heroAttr, int lv)
        {
            if (ary.Length > 1)
            {
                return ary[0] + (long)(heroAttr / 100) * (long)ary[1] * lv;
            }
            else
            {
                return ary[0];
            }
        }

        public static bool IsBingYing(int cid)
        {            
            switch ((BuildingType)cid)
            {
                case BuildingType.BuBing:
                case BuildingType.CheBing:
                case BuildingType.QiBing:
                case BuildingType.GongBing:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A type code above 1000 marks a percentage stored in hundredths: [1001, 250] gives
        /// "2.50%", while [5, 250] gives "250".
        /// </summary>
        public static string EffectToString(int[] effect)
        {
            if (effect == null)
                return "";
            if (effect[0] > 1000)
            {
                return string.Format("{0:F}%", effect[1] * 0.01f);
            }
            else
            {
                return effect[1].ToString();
            }
        }

        public static string EffectToString(int effect, int val)
        {
            if (effect > 1000)
            {
                return string.Format("{0:F}%", val * 0.01f);
            }
            else
            {
                return val.ToString();
            }
        }

        /// <summary>
        /// Index 0 returns how many attribute rows the building type shows, and indexes 1 to n
        /// return the matching attr field in i1; XianJing and JiaoYi also set i3 to 1 on their
        /// second row. Unlisted building types or indexes return an all-default ReturnParam.
        /// </summary>
        public static ReturnParam GetAttrVal(this BuildConfig buildConfig, int index, bool isEffect = false)
        {
            ReturnParam returnParam = default(ReturnParam);
            switch ((BuildingType)buildConfig.Id)
            {
                case BuildingType.YiGuan:
                    if (index == 0)
                    {
                        returnParam.i1 = 1;
                    }
                    else if (index == 1)
                    {
                        returnParam.i1 = buildConfig.attr1;
                        if (isEffect)
                        {
                            // With isEffect, i2 holds the configured value plus the player's
                            // current ShangBingLimit effect, so both the base and the boosted
                            // figure can be shown.
                            returnParam.i2 = buildConfig.attr1 + (long)Game.localPlayer.GetEffect(EffectType.ShangBingLimit);
                        }
                    }
                    break;
                case BuildingType.Wall:
                    if(index == 0)
                    {
                        returnParam.i1 = 2;
                    }else if(index == 1)
                    {
                        returnParam.i1 = buildConfig.attr1;                       
                    }else if(index == 2)
                    {
                        returnParam.i1 = buildConfig.attr2;
                    }
                    break;
                case BuildingType.School:
                    if(index == 0)
                    {
                        returnParam.i1 = 1;
                    }else if(index == 1)
                    {
                        returnParam.i1 = buildConfig.attr1;
                    }
                    break;
                case BuildingType.Jianta:
                    if (index == 0)
                    {
                        returnParam.i1 = 2;
                    }
                    else if (index == 1)
                    {
                        returnParam.i1 = buildConfig.attr1;
                    }
                    else if (index == 2)
                    {
                        returnParam.i1 = buildConfig.attr2;
                    }
                    break;                    
                case BuildingType.QiDao:
                    if (index == 0)
                    {
                        returnParam.i1 = 5;
                    }
                    else if (index == 1)
                    {
                        returnParam.i1 = buildConfig.attr1;
                    }
                    else if (index == 2)
                    {
                        returnParam.i1 = buildConfig.attr2;
                    }
                    else if (index == 3)
                    {
                        returnParam.i1 = buildConfig.attr3;
                    }
                    else if (index == 4)
                    {
                        returnParam.i1 = buildConfig.attr4;
                    }
                    else if (index == 5)
                    {
                        returnParam.i1 = buildConfig.attr5;
                    }
                    break;
                case BuildingType.Cangku:
                    if (index == 0)
                    {
                        returnParam.i1 = 4;
                    }
                    else if (index == 1)
                    {
                        returnParam.i1 = buildConfig.attr1;
                    }
                    else if (index == 2)
                    {
                        returnParam.i1 = buildConfig.attr2;
                    }
                    else if (index == 3)
                    {
                        returnParam.i1 = buildConfig.attr3;
                    }
                    else if (index == 4)
                    {
                        returnParam.i1 = buildConfig.attr4;
                    }
                    break;
                case BuildingType.ZhanZheng:
                    if (index == 0)
                    {
                        returnParam.i1 = 1;
                    }
                    else if (index == 1)
                    {
                        returnParam.i1 = buildConfig.attr1;
                    }
                    break;
                case BuildingType.XianJing:
                    if (index == 0)
                    {
                        returnParam.i1 = 2;
                    }else if(index == 1){
                        returnParam.i1 = buildConfig.attr1;
                    }
                    else if (index == 2)
                    {
                        returnParam.i1 = buildConfig.attr2;
                        returnParam.i3 = 1;
                    }
                    break;
                case BuildingType.WaiJiao:
                    if (index == 0)
                    {
                        returnParam.i1 = 3;
                    }else if(index == 1){
                        returnParam.i1 = buildConfig.attr1;
                    }
                    else if (index == 2)
                    {
                        returnParam.i1 = buildConfig.attr2;
                    }
                    else if (index == 3)
                    {
                        returnParam.i1 = buildConfig.attr3;
                    }
                    break;
                case BuildingType.JiaoYi:
                    if (index == 0)
                    {
                        returnParam.i1 = 2;
                    }
                    else if (index == 1)
                    {
                        returnParam.i1 = buildConfig.attr1;
                    }
                    else if (index == 2)
                    {
                        returnParam.i1 = buildConfig.attr2;
                        returnParam.i3 = 1;
                    }
                    break;
            }            

            return returnParam;
        }

        public static string GetSkillDes(int skill, int lv)
        {
            // Skill descriptions are keyed by skill id and level, in the form
            // skilldes_<skill>_<lv>.
            return GetStringByKey(string.Format("skilldes_{0}_{1}", skill, lv));;
        }

        public static int GetRandom(int min, int max)
        {           
            return rd.Next(min, max);
        }

        /// <summary>
        /// The dot product rules out points behind the camera, because WorldToViewportPoint also
        /// maps those to mirrored coordinates that can fall inside 0..1.
        /// </summary>
        public static bool IsInView(Camera camera, Vector3 worldPos)
        {
            Transform transform = camera.transform;
            Vector2 viewPos = camera.WorldToViewportPoint(worldPos);

            Vector3 dir = (worldPos - transform.position).normalized;
            float dot = Vector3.Dot(transform.forward, dir);//判断物体是否在相机前面

            if (dot > 0 && viewPos.x >= 0 && viewPos.x <= 1 && viewPos.y >= 0 && viewPos.y <= 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static Sprite GetHpSlider(int type)
        {
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/xt_" + type);
        }

        /// <summary>
        /// A shop resets only when refreshTime has more than one entry; null or a single entry
        /// counts as no reset schedule.
        /// </summary>
        public static bool IsNeedReset(this ActivityShopConfig shopConfig)
        {
            return shopConfig.refreshTime != null && shopConfig.refreshTime.Length > 1;
        }

        public static string GetMailName(this Mail mail)
        {
            return GetStringByKey(string.Format("{0}_{1}_title", mail.Info.MailType, mail.Info.AcType));
        }

        public static string GetMailDes(this Mail mail)
        {
            return GetStringByKey(string.Format("{0}_{1}_des", mail.Info.MailType, mail.Info.AcType));
        }

        public static Sprite GetMailTypeIcon(int index)
        {
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Sign_ab/" + "mail_type_" + index);
        }

        /// <summary>
        /// Mail can be deleted once it has been dealt with, or once it has been looked at and
        /// carries no awards.
        /// </summary>
        public static bool IsCanDelete(this Mail mail)
        {
            return mail.State == MailState.MailDeal || (mail.State == MailState.MailLook && !(mail.Info.Awards.Count > 0));
        }

        public static bool IsNeedDeal(this Mail mail)
        {
            // Mail still needs attention while its state is 0, or while it has been looked at but
            // its awards are unclaimed.
            return (int)mail.State == 0 || (mail.State == MailState.MailLook && mail.Info.Awards.Count > 0);
        }

        public static bool IsNeedAward(this Mail mail)
        {
            return mail.Info.Awards.Count > 0 && mail.State != MailState.MailDeal;
        }

        public static void SendGuildHelp()
        {
            if (Game.localPlayer.baseInfo.GuildId <= 0)
                return;

            var msg = new C2S_GuildHelpMessage();
            msg.GuildId = Game.localPlayer.baseInfo.GuildId;
            ClientNetwork.Instance.Send(msg, SessionType.Gate);
        }

        /// <summary>
        /// async void, so callers cannot await it. The task must be in the finished state before
        /// the request is sent, and awards are shown only when the response arrives with error code
        /// 0.
        /// </summary>
        public static async void GetTaskAward(long taskUid)
        {
            if (Game.localPlayer.FindTask(taskUid).State != TaskState.TaskFinish)
                return;

            var msg = new C2G_GetTaskAwardRequest();
            msg.TaskUid = taskUid;
            var rsp = await ClientNetwork.Instance.Call(msg, SessionType.Gate) as G2C_GetTaskAwardResponse;
            if (rsp != null && rsp.ErrorCode == 0)
            {
                UIManager.Instance.Show(FrameType.AwardPanel, new object[]
                {
                    rsp.Awards
                });
            }
        }

        /// <summary>
        /// A task with no refresh schedule stays valid indefinitely; otherwise it is valid until
        /// the reset time computed from when it was accepted.
        /// </summary>
        public static bool IsTaskInRefresh(this TaskConfig taskConfig, long acceptTime)
        {
            if (taskConfig.refreshTime != null && taskConfig.refreshTime.Length > 1)
            {
                long resetTime = TimeHelper.CalculationResetTime(acceptTime, taskConfig.refreshTime);                
                return Game.gameTime < resetTime;
            }            
            return true;
        }

        public static long CalculationResetTime(this TaskConfig taskConfig, long acceptTime)
        {
            if (taskConfig.refreshTime != null && taskConfig.refreshTime.Length > 1)
            {
                return TimeHelper.CalculationResetTime(acceptTime, taskConfig.refreshTime);
            }
            return 0;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, each failure showing one
        /// hint: level range, required attributes, affordable costs, acceptance count, then
        /// prerequisite task. A bound of 0 or less disables its level check.
        /// </summary>
        public static bool IsAcceptTask(this TaskConfig taskConfig, int curAcceptCount)
        {
            if (taskConfig.min_lv > 0 && Game.localPlayer.baseInfo.Lv < taskConfig.min_lv)
            {
                Helper.ShowHint("玩家等级不在任务要求范围内!");
                return false;
            }

            if (taskConfig.max_lv > 0 && Game.localPlayer.baseInfo.Lv > taskConfig.max_lv)
            {
                Helper.ShowHint("玩家等级不在任务要求范围内!");
                return false;
            }

            if (taskConfig.acceptIds != null && !Helper.IsEnoughtAttr(taskConfig.acceptIds, true))
                return false;

            if (taskConfig.costs != null && !Helper.IsEnoughtAsset(taskConfig.costs, true, true))
                return false;

            if (taskConfig.acceptCount > 0 && curAcceptCount >= taskConfig.acceptCount)
            {
                Helper.ShowHint("接受人生已满!");
                return false;
            }

            if (taskConfig.preTaskId > 0 && Game.localPlayer.FindTaskByCid(taskConfig.preTaskId, 12) == null)
            {
                Helper.ShowHint("前置任务未完成!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tests bit boxIndex of the open mask: with openBox 5 (binary 101), boxes 0 and 2 are open
        /// and box 1 is not.
        /// </summary>
        public static bool IsOpenBox(int openBox, int boxIndex)
        {
            return (openBox & (1 << boxIndex)) > 0;
        }

        public static ConditionInfo FindCondition(this TaskInfo task, int id)
        {
            foreach (var condition in task.Conditions)
            {
                if (condition.Id == id)
                    return condition;
            }
            return null;
        }

        /// <summary>
        /// Appends one "current/target" line per configured condition, separated by newlines; a
        /// condition the task has no record of shows 0 as its progress.
        /// </summary>
        public static void GetTaskDes2(this TaskInfo task, StringBuilder taskStr)
        {
            var cf = ConfigManager.Instance.Get<TaskConfig>(task.Id);

            ConditionInfo cd = null;
            ConditionConfig ccf;
            foreach (var id in cf.conditionIds)
            {
                if (taskStr.Length > 0)
                    taskStr.Append("\n");

                ccf = ConfigManager.Instance.Get<ConditionConfig>(id);
                cd = task.FindCondition(id);
                if (cd == null)
                {
                    taskStr.Append(string.Format("0/{0}", ccf.param1));
                }
                else
                {
                    taskStr.Append(string.Format("{0}/{1}", cd.Param1, ccf.param1));
                }
            }
        }

        public static string GetTaskName(this TaskConfig taskConfig)
        {
            return taskConfig.name;
        }

        public static Sprite GetTaskLvIcon(int lv)
        {
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/" + "task_lv_" + lv);
        }
        
        public static Sprite GetTaskStateIcon(TaskState state)
        {
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/" + state.ToString());
        }

        public static string GetTaskDes(this TaskConfig taskConfig)
        {
            return taskConfig.des;
        }

        /// <summary>
        /// Permission rows are keyed by job, and an operation is allowed when its numeric value
        /// appears in that row's funcs.
        /// </summary>
        public static bool IsCanGuildOp(GuildOpType op, GuildJobType job)
        {
            var cf = ConfigManager.Instance.Get<GuildLimitConfig>((int)job);
            return cf.funcs.Contains((int)op);
        }

        public static string GetGuildOpString(GuildOpType op)
        {
            return GetStringByKey(string.Format("guild_op_{0}",(int)op));
        }

        public static string GetGuildJobString(GuildJobType job)
        {
            return GetStringByKey(string.Format("guild_job_{0}", (int)job));
        }

        /// <summary>
        /// Every quality above 1 gets the same pz_3 text; quality 1 or less gets an empty string.
        /// </summary>
        public static string GetPzString(ItemConfig itemConfig)
        {
            if(itemConfig.quality > 1)
            {
                return GetStringByKey("pz_3");
            }

            return string.Empty;
        }

        public static string GetLvDes(int lv)
        {
            return string.Format(GetStringByKey("lv_des"), lv);
        }

        public static string GetLevelTip(int index)
        {
            return GetStringByKey("level_tip_" + index);
        }

        /// <summary>
        /// Sums the experience needed from level 1 up to, but not including, lv for the given seat:
        /// lv 3 at seat 2 gives exp2 of level 1 plus exp2 of level 2.
        /// </summary>
        public static int TotalSkillExp(int seatIndex, int lv)
        {
            int sum = 0;
            SkillLevelConfig nowSkillLv = null;

            for(int i = 1; i < lv; ++i)
            {
                nowSkillLv = ConfigManager.Instance.Get<SkillLevelConfig>(i);
                sum += nowSkillLv.GetSkillNeedExpToNextLv(seatIndex);
            }
            return sum;
        }

        public static int GetSkillNeedExpToNextLv(this SkillLevelConfig skillLevelConfig, int seat)
        {
            switch (seat)
            {
                case 1:
                    return skillLevelConfig.exp1;
                case 2:
                    return skillLevelConfig.exp2;
                case 3:
                    return skillLevelConfig.exp3;
            }
            return 0;
        }

        public static Sprite GetAssetTipSprite(int assetType)
        {
            return BehaviourSingleton<BundleManager>.Instance.LoadAsset<Sprite>("UI/Common_ab/" + string.Format("{0}_tip", assetType));
        }

        /// <summary>
        /// Waits the i1 seconds of ConstConfig 65 before showing the result, and opens the panel
        /// only when a game scene still exists at that point.
        /// </summary>
        public static async void ShowBattleResult(int result)
        {
            await System.Threading.Tasks.Task.Delay(ConfigManager.Instance.Get<ConstConfig>(65).i1 * 1000);
            if(GameSceneManager.gameScene != null)
                UIManager.Instance.Show(FrameType.BattleResultPanel, new object[]
                {
                    result
                });
        }

        public static string GetPaoShangCityName(string name){
            return GetStringByKey("city_runbus_" + name);
        }

        /// <summary>
        /// Same projection as SetWorldToUILocalPos, but it applies an offset to the world point and
        /// returns the local position instead of assigning it.
        /// </summary>
        public static Vector3 WorldToViewportPoint(Camera _uiCamera, Camera _mainCamera, 
            Transform parent, Vector3 worldPos, Vector3 _offset)
        {
            Vector3 pos = _mainCamera.WorldToViewportPoint(worldPos + _offset);
            pos = _uiCamera.ViewportToWorldPoint(pos);
            pos = parent.InverseTransformPoint(pos);
            pos.z = 0f;
            return pos;
        }

        /// <summary>
        /// val is in hundredths of a percent: 1234 gives "12.34%".
        /// </summary>
        public static string PercentToString(long val)
        {
            return string.Format("{0:F}%", val * 0.01);
        }

        /// <summary>
        /// 战斗掉落转换
        /// </summary>
        public static void LootToList(List<int> lootLs, List<int> ls)
        {
            // Loot rows come in groups of five, and each id from the first value to the second
            // value, inclusive, is paired with the fifth value. Example: [100, 102, a, b, 7] gives
            // (100, 7), (101, 7), (102, 7).
            for(int i = 4; i < lootLs.Count; i += 5){
                for(int v = lootLs[i - 4]; v <= lootLs[i - 3]; ++v)
                {
                    ls.Add(v);
                    ls.Add(lootLs[i]);
                }
            }
        }

        /// <summary>
        /// a1 of ConstConfig 48 is read as (type, level) pairs; a type with no entry unlocks at
        /// level 0.
        /// </summary>
        public static int KeJiUnlockLv(int kejiType)
        {
            var c1 = ConfigManager.Instance.Get<ConstConfig>(48);

            if (c1.a1 != null)
            {
                for (int i = 1; i < c1.a1.Count; i += 2)
                {
                    if (c1.a1[i - 1] == kejiType)
                    {
                        return c1.a1[i];
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// ls is a list of (id, count) pairs, and only the counts at odd indexes are summed.
        /// </summary>
        public static int TongJiSoldierCount(IList<int> ls)
        {
            int v = 0;
            for(int i = 1; i < ls.Count; i += 2)
            {
                v += ls[i];
            }
            return v;
        }

        /// <summary>
        /// Shared buffers for AssetToString; each one is cleared before use and the result is
        /// copied out with ToString.
        /// </summary>
        static StringBuilder assetStr = new StringBuilder(10);
        static StringBuilder assetStr2 = new StringBuilder(4);
        static StringBuilder assetStr3 = new StringBuilder(30);
        /// <summary>
        /// Values under 10000 are shown unchanged; larger ones are scaled by units of 10^4, 10^8 or
        /// 10^12 and keep at most four significant digits (two for the largest unit), with trailing
        /// zeros and a bare decimal point removed. Example: 123456 gives "12.34" and 1000500 gives
        /// "100", each followed by the unit suffix.
        /// </summary>
        public static string AssetToString(long val)
        {
            if(val < 10000)
            {
                return val.ToString();
            }

            double v = 0;
            assetStr2.Clear();
            int decimalColumn = 4;//小数点位置

            if (val < 100000000)
            {
                v = val * 0.0001d;
                assetStr2.Append("万");
            }else if(val < 1000000000000){
                v = val * 0.00000001d;
                assetStr2.Append("亿");
            }
            else
            {
                v = val * 0.000000000001;
                assetStr2.Append("万亿");
                decimalColumn = 2;
            }

            int count = 0;           
            assetStr3.Clear();
            assetStr3.Append(v.ToString());
            assetStr.Clear();
            bool isDecimal = false;

            for (int i = 0; i < assetStr3.Length; ++i)
            {
                assetStr.Append(assetStr3[i]);
                if(assetStr3[i] != '.'){
                    ++count;
                }
                else
                {
                    isDecimal = true;
                }

                // Only digits are counted, so the decimal point never uses up one of the allowed
                // digits.
                if(count == decimalColumn)
                {
                    break;
                }
            }

            if (isDecimal)
            {
                for (int i = assetStr.Length - 1; i >= 0; --i)
                {
                    // Scans back to the last character that is not a trailing zero; when that
                    // character is the decimal point, it is removed too, so "100.0" becomes "100".
                    if(assetStr[i] != '0' || assetStr[i] == '.')
                    {
                        int cutCount = assetStr.Length - i - 1;
                        if(cutCount <= 0)
                        {
                            break;
                        }
                        if(assetStr[i] == '.')
                        {
                            ++cutCount;
                        }                       
                        assetStr.Remove(assetStr.Length - cutCount, cutCount);
                        break;
                    }
                }
            }           

            assetStr.Append(assetStr2);
            return assetStr.ToString();
        }

        /// <summary>
        /// Attribute ids are converted through the AttributeType overload; other items are
        /// converted by their toGold rate, and -1 means the item cannot be converted to gold.
        /// </summary>
        public static long AssetToGold(int cid, long val)
        {
            if (GetItemType(cid) == ItemType.ItAttr)
            {
                return AssetToGold((AttributeType)cid, val);
            }
            var cf = ConfigManager.Instance.Get<ItemConfig>(cid);
            if (cf == null || cf.toGold <= 0)
                return -1;
            return cf.toGold * val;
        }

        public static long AssetToGold(AttributeType attr, long val)
        {
            // Each resource converts at a fixed rate, rounding up: 2001 wood at 2000 per gold
            // costs 2 gold. Resources without a rate return -1, which the asset checks treat as a
            // shortfall that gold cannot cover.
            if(attr == AttributeType.Wood || attr == AttributeType.AttrFood)
            {
                return (val + 1999) / 2000;
            } else if (attr == AttributeType.Tie)
            {
                return (val + 299) / 300;
            } else if (attr == AttributeType.Yin)
            {
                return (val + 79) / 80;
            } else if (attr == AttributeType.Jin)
            {
                return (val + 9) / 10;
            }
            return -1;
        }

        /// <summary>
        /// 消除用时获得金币
        /// </summary>
        public static long TimeToGold(long msec)
        {
            // Rounds up, at 75000 ms per gold: 75001 ms costs 2 gold.
            return (msec + 75000 - 1) / 75000;
        }

        /// <summary>
        /// 忽略绑定钻石
        /// </summary>
        public static long GoldToDiamond(long val)
        {
            return val;
        }       

        /// <summary>
        /// attrs is read as (id, required count) pairs; the first one the player falls short of
        /// fails the check, with an optional hint.
        /// </summary>
        public static bool IsEnoughtAttr(IList<int> attrs, bool isHint)
        {
            for (int i = 1; i < attrs.Count; i += 2)
            {
                if (Game.localPlayer.OpAttr(0L, attrs[i - 1], AttributeType.Count, AttrOp.GetVal, default(FuncParam)) < attrs[i])
                {
                    if (isHint)
                    {
                        ShowHint(string.Format("{0} < {1}", GetItemName(attrs[i - 1]), attrs[i]));
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Wraps the single requirement in a pooled list, which goes back to the pool once the
        /// synchronous check has read it.
        /// </summary>
        public static bool IsEnoughtAsset(int cid, int val, bool toGold, bool isHint)
        {
            var ls = ListPoolManager.Take<int>();
            ls.Clear();
            ls.Add(cid);
            ls.Add(val);
            bool r = IsEnoughtAsset(ls, toGold, isHint);

            ListPoolManager.Back(ls);
            return r;
        }

        /// <summary>
        /// Without toGold, any shortfall fails at once. With toGold, shortfalls are converted to
        /// gold and added with the id 102 and 103 requirements into needGold and needDiamond. Gold
        /// the player lacks then turns into diamonds at one to one, and the result is whether the
        /// 103 balance covers needDiamond.
        /// </summary>
        public static bool IsEnoughtAsset(IList<int> assets, bool toGold, bool isHint)
        {
            long needGold = 0;
            long cur = 0;
            long needDiamond = 0;
            int needUseItemId = 0;
            long needUseItemVal = 0;
            if (assets != null)
            {
                for (int i = 1; i < assets.Count; i += 2)
                {
                    cur = Game.localPlayer.OpAttr(0L, assets[i - 1], AttributeType.Count, AttrOp.GetVal, default(FuncParam));
                    // An id 102 requirement the player can already pay is still added to needGold,
                    // so it is weighed together with the converted shortfalls against the same 102
                    // balance. Example: needing 500 of 102 while holding 800, and 600 short of Tie
                    // (2 gold), gives 502, which is covered.
                    if (toGold && assets[i - 1] == 102 && cur >= assets[i])
                        needGold += assets[i];
                    if (cur < assets[i])
                    {
                        if (toGold)
                        {
                            // Only the first item found short is remembered, and it names the
                            // single hint shown at the end when diamonds cannot cover the total.
                            if (isHint && needUseItemId <= 0)
                            {
                                needUseItemId = assets[i - 1];
                                needUseItemVal = assets[i];
                            }

                            if (assets[i - 1] == 102)
                            {
                                needGold += assets[i];
                            }
                            else if (assets[i - 1] == 103)
                            {
                                needDiamond += assets[i];
                            }
                            else
                            {
                                var pj = AssetToGold(assets[i - 1], assets[i] - cur);
                                if (pj < 0)
                                {
                                    if (isHint)
                                    {
                                        ShowHint(string.Format("{0} < {1}", GetItemName(assets[i - 1]), assets[i]));
                                    }
                                    return false;
                                }
                                needGold += pj;
                            }
                        }
                        else
                        {
                            if (isHint)
                            {
                                ShowHint(string.Format("{0} < {1}", GetItemName(assets[i - 1]), assets[i]));
                            }
                            return false;
                        }
                    }
                }
            }

            bool ret = true;
            if (needGold > 0)
            {
                cur = Game.localPlayer.OpAttr(0L, 102, AttributeType.Count, AttrOp.GetVal, default(FuncParam));
                if (needGold > cur)
                {
                    needDiamond += GoldToDiamond(needGold - cur);
                }
            }
            if (needDiamond > 0)
            {
                cur = Game.localPlayer.OpAttr(0L, 103, AttributeType.Count, AttrOp.GetVal, default(FuncParam));
                ret = cur >= needDiamond;
            }
            if (isHint && !ret)
            {
                ShowHint(string.Format("{0} < {1}", GetItemName(needUseItemId), needUseItemVal));
            }

            return ret;
        }

        /// <summary>
        /// The pooled list can be returned right after the call, because CostAsset reads it
        /// synchronously and its confirmation callback keeps only the totals.
        /// </summary>
        public static void CostAsset(int cid, int val, Action ok_callBall, string title)
        {
            var ls = ListPoolManager.Take<int>();
            ls.Clear();
            ls.Add(cid);
            ls.Add(val);
            CostAsset(ls, ok_callBall, title);

            ListPoolManager.Back(ls);
        }

        /// <summary>
        /// Adds up the id 102 and 103 requirements and the gold cost of every other shortfall, then
        /// asks for confirmation: first for gold, then for diamonds for any part gold cannot pay.
        /// ok_callBall runs only after the last confirmation, or at once when nothing is owed; a
        /// shortfall that cannot be converted shows a hint and ends the process.
        /// </summary>
        public static void CostAsset(IList<int> assets, Action ok_callBall, string title)
        {
            long needGold = 0;
            long cur = 0;          
            long needDiamond = 0;
            if (assets != null)
            {
                for (int i = 1; i < assets.Count; i += 2)
                {
                  
                    if (assets[i - 1] == 102)
                    {
                        needGold += assets[i];
                    }
                    else if (assets[i - 1] == 103)
                    {
                        needDiamond += assets[i];
                    }
                    else
                    {
                        cur = Game.localPlayer.OpAttr(0L, assets[i - 1], AttributeType.Count, AttrOp.GetVal, default(FuncParam));
                        if (cur < assets[i])
                        {
                            var pj = AssetToGold(assets[i - 1], assets[i] - cur);
                            if (pj < 0)
                            {
                                ShowHint(string.Format("{0} < {1}", GetItemName(assets[i - 1]), assets[i]));
                                return;
                            }
                            needGold += pj;
                        }
                    }
                }
            }
            if (needGold > 0)
            {
                ShowMessageBox(title,
                    string.Format("花费金币 {0}", needGold), "OK", () =>
                    {
                        // The 102 balance is read again when the player confirms, not when the box
                        // opened, so a balance that changed in between decides whether a diamond
                        // step follows.
                        cur = Game.localPlayer.OpAttr(0L, 102, AttributeType.Count, AttrOp.GetVal, default(FuncParam));
                        if (needGold > cur)
                        {
                            needDiamond += GoldToDiamond(needGold - cur);
                            ShowMessageBox(title, string.Format("花费钻石 {0}", needDiamond), "OK", ok_callBall, null, "", null);
                        }
                        else if(needDiamond > 0)
                        {
                            ShowMessageBox(title, string.Format("花费钻石 {0}", needDiamond), "OK", ok_callBall, null, "", null);
                        }
                        else {
                            ok_callBall();
                        }
                    }, null, "", null);
                return;
            }
            if (needDiamond > 0)
            {
                ShowMessageBox(title,
                    string.Format("花费钻石 {0}", needDiamond), "OK", ok_callBall, null, "", null);
                return;
            }
         
            ok_callBall();
        }

        /// <summary>
        /// The F, base and B variants of each resource share one multiplier: wood and food 1, Tie
        /// 6.25, Yin 25; any other type counts as 1.
        /// </summary>
        public static double GetResLoad(AttributeType attributeType)
        {
            if (attributeType == AttributeType.FWood || attributeType == AttributeType.Wood || attributeType == AttributeType.BWood)
            {
                return 1;
            }
            else if (attributeType == AttributeType.FFood || attributeType == AttributeType.AttrFood || attributeType == AttributeType.BFood)
            {
                return 1;
            }
            else if (attributeType == AttributeType.FTie || attributeType == AttributeType.Tie || attributeType == AttributeType.BTie)
            {
                return 6.25;
            }
            else if (attributeType == AttributeType.FYin || attributeType == AttributeType.Yin || attributeType == AttributeType.BYin)
            {
                return 25;
            }
            return 1;
        }

        /// <summary>
        /// Camp1 is searched before Camp2 for the local player's id; null means the player is in
        /// neither camp.
        /// </summary>
        public static ReportCamp GetSelfCamp(this ReportInfo info)
        {
            if (info.Camp1 != null)
            {
                foreach (var member in info.Camp1.Members)
                {
                    if (member.PlayerId == Game.localPlayer.id)
                        return info.Camp1;
                }
            }
            if (info.Camp2 != null)
            {
                foreach (var member in info.Camp2.Members)
                {
                    if (member.PlayerId == Game.localPlayer.id)
                        return info.Camp2;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns Camp1 unless it is self, so passing a camp that is in neither slot also returns
        /// Camp1.
        /// </summary>
        public static ReportCamp GetOtherCamp(this ReportInfo info, ReportCamp self)
        {
            if (info.Camp1 != self)
                return info.Camp1;
            return info.Camp2;
        }

        public static ReportMember GetMainMember(this ReportCamp camp)
        {
            foreach (var member in camp.Members)
            {
                if (member.Main)
                    return member;
            }
            return null;
        }

        /// <summary>
        /// Returns 0 for a draw (Winner 0), 1 when the winner is self's camp and 2 otherwise;
        /// GetBattleResultToString makes the same decision in text form.
        /// </summary>
        public static int GetBattleResult(this ReportInfo info, ReportCamp self)
        {
            if (info.Winner == 0)
                return 0;
            if (info.Winner != self.Camp)
                return 2;           
            return 1;
        }

        public static string GetBattleResultToString(this ReportInfo info, ReportCamp camp)
        {
            if (info.Winner == 0)
                return "平局";
            if (info.Winner != camp.Camp)
                return "失败";
            return "胜利";
        }

        /// <summary>
        /// A player member shows its own name; a level-controlled member shows the localized name
        /// of the level's character; otherwise the name is empty.
        /// </summary>
        public static string GetName(this ReportMember member)
        {
            if (member.PlayerId > 0)
                return member.Name;
            if (member.LevelId > 0)
                return GetItemName(ConfigManager.Instance.Get<LevelConfig>(member.LevelId).characterId);
            return "";
        }

        public static void PlaySound(int id)
        {
            Singleton<SoundManager>.Instance.soundController.Play(id);
        }

        public static void StopAllSound()
        {
            Singleton<SoundManager>.Instance.soundController.StopAll();
        }

        /// <summary>
        /// With isAccount, the key is prefixed with the local player's id (id 12345 and name "vol"
        /// give "12345_vol"), so each account keeps its own value; the other PlayerPrefs wrappers
        /// below build their keys the same way.
        /// </summary>
        public static int GetLoaclInt(string name, int defaultVal, bool isAccount = true)
        {
            if (isAccount){
                return PlayerPrefs.GetInt(string.Format("{0}_{1}", Game.localPlayer.id, name), defaultVal);
            }else{
                return PlayerPrefs.GetInt(name, defaultVal);
            }
        }

        public static void SetLoaclInt(string name, int val, bool isAccount = true)
        {
            if (isAccount){
                PlayerPrefs.SetInt(string.Format("{0}_{1}", Game.localPlayer.id, name), val);
            }else{
                PlayerPrefs.SetInt(name, val);
            }
        }

        public static float GetLoaclFloat(string name, float defaultVal, bool isAccount = true)
        {
            if (isAccount){
                return PlayerPrefs.GetFloat(string.Format("{0}_{1}", Game.localPlayer.id, name), defaultVal);
            }else{
                return PlayerPrefs.GetFloat(name, defaultVal);
            }
        }

        public static void SetLoaclFloat(string name, float val, bool isAccount = true)
        {
            if (isAccount){
                PlayerPrefs.SetFloat(string.Format("{0}_{1}", Game.localPlayer.id, name), val);
            }else{
                PlayerPrefs.SetFloat(name, val);
            }
        }

        public static string GetLoaclString(string name, string defaultVal, bool isAccount = true)
        {
            if (isAccount){
                return PlayerPrefs.GetString(string.Format("{0}_{1}", Game.localPlayer.id, name), defaultVal);
            }else{
                return PlayerPrefs.GetString(name, defaultVal);
            }
        }

        public static void SetLoaclString(string name, string val, bool isAccount = true)
        {
            if (isAccount){
                PlayerPrefs.SetString(string.Format("{0}_{1}", Game.localPlayer.id, name), val);
            }else{
                PlayerPrefs.SetString(name, val);
            }
        }
    }
}
