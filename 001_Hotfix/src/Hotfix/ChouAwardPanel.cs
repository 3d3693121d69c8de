/*
 * Drives a three-page draw screen: a time-limited ShenJiang activity page, a WuJiang page with
 * normal and GaoJi pools, and a skill page. Show picks a page index; Refresh rebuilds the tab
 * toggles, and the matching *Panel method fills that page from config and player data. Each draw
 * button goes either straight to a network request (free draws) or through Helper.CostAsset with
 * one of the Chou_* callbacks, which sends the request, shows AwardPanel on success and redraws
 * the page. Update polls the free-draw countdowns twice a second. InitData, Init and ClearData
 * share the UI fields declared at the end of the class.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;
using Hotfix.Config;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace Hotfix
{
    /// <summary>
    /// Implements IReferenceCollector so its widget fields can be filled from a ReferenceCollector
    /// by InitData and released by ClearData.
    /// </summary>
    public class ChouAwardPanel : Frame, IReferenceCollector
    {
        #region 模板方法
        /// <summary>
        /// Page index in use: 1 for ShenJiang, 2 for WuJiang, 3 for skill. Refresh can rewrite it
        /// to 2 when the ShenJiang activity is not running.
        /// </summary>
        int selectIndex;
        /// <summary>
        /// Owns the tab toggles created under `toggles`; its callback is SelectToggle(ItemElem).
        /// </summary>
        CommonToggleManager toggleManager;
        /// <summary>
        /// Seconds gathered from Time.deltaTime since the last countdown refresh in Update.
        /// </summary>
        float refreshTime;
        /// <summary>
        /// InitData has to have run first, because every button and the `toggles` transform used
        /// here come from it. ClearData removes these listeners again.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // The second argument is null and the third is the callback that receives the chosen
            // toggle element.
            toggleManager = new CommonToggleManager(toggles, null, SelectToggle);
            sjpool_btn.onClick.AddListener(OnclickShenJiangPool);
            wjpool_btn.onClick.AddListener(OnclickWuJiangPool);
            wj_gjpool_btn.onClick.AddListener(OnclickGaoJiWuJiangPool);
            skillpool_btn.onClick.AddListener(OnclickSkillPool);
            sj_one_btn.onClick.AddListener(OnclickSJ_One);
            sj_ten_btn.onClick.AddListener(OnclickSJ_Ten);
            wj_one_btn.onClick.AddListener(OnclickWJ_One);
            wj_ten_btn.onClick.AddListener(OnclickWJ_Ten);
            wj_gjone_btn.onClick.AddListener(OnclickGJ_WJ_One);
            wj_gjten_btn.onClick.AddListener(OnclickGJ_WJ_Ten);
            skill_one_btn.onClick.AddListener(OnclickSkill_One);
            skill_ten_btn.onClick.AddListener(OnclickSkill_Ten);
            switch_btn.onClick.AddListener(OnclickSwitch);
            btn_close.onClick.AddListener(Close);
            skillKu_btn.onClick.AddListener(() => { });

            // Both events carry an ActivityType in param1, and the handlers only act when it is
            // ShenJiang.
            AddRegister(EventIdType.ActivityRefresh, RefreshActivity);
            AddRegister(EventIdType.ActivityRecordRefresh, RefreshActivityRecord);
        }

        /// <summary>
        /// arg[0] must be an int page index (1 to 3). A missing argument or one of another type
        /// throws before anything is drawn.
        /// </summary>
        public override void Show(object[] arg)
        {
            base.Show(arg);
            selectIndex = (int)arg[0];
            Refresh();
        }

        /// <summary>
        /// Only the countdown labels need live updating, so nothing else is redrawn per frame.
        /// </summary>
        public override void Update()
        {
            base.Update();
            refreshTime += Time.deltaTime;
            // The timer is reset to zero rather than reduced by 0.5, so refreshes come roughly
            // every half second plus one frame. At 60 fps that is about 31 frames.
            if (refreshTime > 0.5f)
            {
                refreshTime = 0.0f;
                // A countdown label is visible only while a free draw is cooling down, so an idle
                // page costs no config lookups here.
                if (wj_freetime_txt.gameObject.activeSelf == true)
                {
                    RefreshWJFree();
                }
                if (skill_freetime_txt.gameObject.activeSelf == true)
                {
                    RefreshSkillFree();
                }
            }
        }

        /// <summary>
        /// Rebuilds the tabs from scratch on each call. Toggle 1 exists only while the ShenJiang
        /// activity runs, and toggles 2 and 3 always exist.
        /// </summary>
        void Refresh()
        {
            toggleManager.ResetAll();
            // Example: Show is called with arg[0] = 1 while the activity is off. No toggle 1 is
            // taken, selectIndex becomes 2, and the WuJiang page opens.
            if (SystemManager.Get<ActivitySystem>().IsRun(ActivityType.ShenJiang) == true)
            {
                CommonToggle elem1 = toggleManager.Take();
                elem1.Refresh(1, null);
            }
            else
            {
                // Without this fallback Select(1) would match no toggle and no page would be
                // shown.
                if (selectIndex == 1)
                {
                    selectIndex = 2;
                }
            }
            // Toggles are taken in order, so the toggle index matches the page numbers used by
            // SelectToggle(int).
            CommonToggle elem2 = toggleManager.Take();
            elem2.Refresh(2, null);
            CommonToggle elem3 = toggleManager.Take();
            elem3.Refresh(3, null);

            // Turns on the toggle for selectIndex and shows its page, whichever of the two paths
            // in Select applies.
            Select(selectIndex);
        }

        /// <summary>
        /// Any ShenJiang activity change can add or remove the first tab, so the whole tab set is
        /// rebuilt.
        /// </summary>
        void RefreshActivity(EventPackage eventPackage)
        {
            ActivityType type = (ActivityType)eventPackage.param1;
            if (type == ActivityType.ShenJiang)
            {
                Refresh();
            }
        }

        /// <summary>
        /// A ShenJiang record change only alters page contents, so only that page is redrawn, even
        /// if another page is in front.
        /// </summary>
        void RefreshActivityRecord(EventPackage eventPackage)
        {
            ActivityType type = (ActivityType)eventPackage.param1;
            if (type == ActivityType.ShenJiang)
            {
                ShenJiangPanel();
            }
        }

        /// <summary>
        /// Callback from the toggle manager; it forwards the element's index to the int overload.
        /// </summary>
        void SelectToggle(ItemElem elem)
        {
            SelectToggle((int)elem.index);
        }

        /// <summary>
        /// Walks every toggle and turns on only the one whose index matches, switching the others
        /// off.
        /// </summary>
        void Select(int index)
        {
            CommonToggle toggle = null;
            foreach (ItemElem elem in toggleManager.elems)
            {
                toggle = elem as CommonToggle;
                if (toggle.index == index)
                {
                    // A Unity Toggle raises no change event when isOn is set to the value it
                    // already has. When the toggle is already on, the page is shown directly here.
                    if (toggle.toggle.isOn == true)
                    {
                        SelectToggle(index);
                    }
                    else
                    {
                        toggle.toggle.isOn = true;
                    }
                }
                else
                {
                    // Toggles are switched off only when needed, so toggles that are already off
                    // are not touched.
                    if (toggle.toggle.isOn == true)
                    {
                        toggle.toggle.isOn = false;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the page and draws it. An index outside 1 to 3 is still stored but draws nothing.
        /// </summary>
        void SelectToggle(int index)
        {
            selectIndex = index;
            if (index == 1)
            {
                ShenJiangPanel();
            }
            else if (index == 2)
            {
                WuJiangePanel();
            }
            else if (index == 3)
            {
                SkillPanel();
            }
        }
        #endregion

        #region 内部成员
        /// <summary>
        /// Reads the running ShenJiang ActivityInfo and its configs. activityInfo is used without a
        /// null check, so callers are expected to reach this only while the activity exists.
        /// </summary>
        void ShenJiangPanel()
        {
            shenjiang.SetActive(true);
            wujiang.SetActive(false);
            skill.SetActive(false);
            ActivitySystem ActSys = SystemManager.Get<ActivitySystem>();
            ActivityInfo activityInfo = ActSys.FindByType(ActivityType.ShenJiang);
            ActivityConfig activityConfig = ConfigManager.Instance.Get<ActivityConfig>(activityInfo.Id);
            // The start and close times both come from the same schedule fields of ActivityConfig
            // evaluated at Game.gameTime.
            long startTime = TimeHelper.GetStartTime(Game.gameTime, activityConfig.openType, activityConfig.createTime, activityConfig.endTime, activityConfig.loop, activityConfig.openTime, activityConfig.closeTime);
            // A time of zero or less is shown as "无限" rather than a date. For example, start 0
            // with a real close time gives "无限-" followed by the close date.
            txt_time.text = startTime <= 0 ? "无限" : TimeHelper.DateToString(startTime);
            txt_time.text += "-";
            long closeTime = TimeHelper.GetCloseTime(Game.gameTime, activityConfig.openType, activityConfig.createTime, activityConfig.endTime, activityConfig.loop, activityConfig.openTime, activityConfig.closeTime);
            txt_time.text += closeTime <= 0 ? "无限" : TimeHelper.DateToString(closeTime);
            Activity_ShenJiang config = activityInfo.GetShenJiangConfig();
            // Cost arrays are read as [item id, amount]. Index 0 gives the icon and the owned
            // count read through OpAttr, and index 1 gives the amount shown beside it.
            sj_juan_txt.text = Game.localPlayer.OpAttr(0, config.one_costs[0], AttributeType.Count, AttrOp.GetVal, default(FuncParam)).ToString();
            sj_one_sp.sprite = Helper.GetIcon(config.one_costs[0]);
            sj_one_txt.text = config.one_costs[1].ToString();
            sj_ten_sp.sprite = Helper.GetIcon(config.ten_costs[0]);
            sj_ten_txt.text = config.ten_costs[1].ToString();
            // The featured item id comes from the activity info, not directly from config. It
            // drives the large picture, the icon and the name below.
            int id = activityInfo.GetShenJiangId(config);
            ItemConfig itemConfig = ConfigManager.Instance.Get<ItemConfig>(id);
            sp_sj.sprite = Helper.GetPic(id);
            sp_shengjiang.sprite = Helper.GetIcon(itemConfig);
            txt_shengjiang.text = Helper.GetItemName(itemConfig);
        }

        /// <summary>
        /// Shows the WuJiang page. The single normal draw's cost or free state comes from
        /// RefreshWJFree (entries 44 and 40); entries 41, 42 and 43 supply the other three buttons.
        /// </summary>
        void WuJiangePanel()
        {
            shenjiang.SetActive(false);
            wujiang.SetActive(true);
            skill.SetActive(false);
            RefreshWJFree();
            // Each ConstConfig a1 here is an [item id, amount] cost pair.
            ConstConfig tenConfig = ConfigManager.Instance.Get<ConstConfig>(41);
            wj_ten_txt.text = tenConfig.a1[1].ToString();
            wj_ten_sp.sprite = Helper.GetIcon(tenConfig.a1[0]);
            // The owned count shown is for the item that the ten-draw costs.
            wj_juan_txt.text = Game.localPlayer.OpAttr(0, tenConfig.a1[0], AttributeType.Count, AttrOp.GetVal, default(FuncParam)).ToString();
            ConstConfig gjOneConfig = ConfigManager.Instance.Get<ConstConfig>(42);
            wj_gjone_txt.text = gjOneConfig.a1[1].ToString();
            wj_gjone_sp.sprite = Helper.GetIcon(gjOneConfig.a1[0]);
            // The GaoJi owned count is for the item that the GaoJi single draw costs.
            wj_gjjuan_txt.text = Game.localPlayer.OpAttr(0, gjOneConfig.a1[0], AttributeType.Count, AttrOp.GetVal, default(FuncParam)).ToString();
            ConstConfig gjTenConfig = ConfigManager.Instance.Get<ConstConfig>(43);
            wj_gjten_txt.text = gjTenConfig.a1[1].ToString();
            wj_gjten_sp.sprite = Helper.GetIcon(gjTenConfig.a1[0]);
        }

        /// <summary>
        /// Decides whether the single WuJiang draw is free now, on cooldown, or used up.
        /// OnclickWJ_One repeats the same test, so both must change together.
        /// </summary>
        void RefreshWJFree()
        {
            ConstConfig freeConfig = ConfigManager.Instance.Get<ConstConfig>(44);
            // i1 is the limit compared with baseInfo.HeroFree. Once HeroFree reaches i1, both free
            // labels are hidden.
            if (Game.localPlayer.baseInfo.HeroFree < freeConfig.i1)
            {
                // Time since the last free draw. A negative value, with HeroFreeTime ahead of
                // gameTime, is treated as available.
                long diffTime = Game.gameTime - Game.localPlayer.baseInfo.HeroFreeTime;
                // i2 is scaled by 1000 to match the gameTime difference. Example: with i1 = 5 and
                // HeroFree = 2 while off cooldown, the label reads "3 / 5".
                if (diffTime < 0 || diffTime > freeConfig.i2 * 1000)
                {
                    wj_free_txt.gameObject.SetActive(true);
                    wj_freetime_txt.gameObject.SetActive(false);
                    wj_free_txt.text = string.Format("{0} / {1}", freeConfig.i1 - Game.localPlayer.baseInfo.HeroFree, freeConfig.i1);
                }
                else
                {
                    wj_free_txt.gameObject.SetActive(false);
                    wj_freetime_txt.gameObject.SetActive(true);
                    // Remaining wait time. Example: i2 = 300 and diffTime = 120000 give 180000
                    // passed to TimeToString.
                    wj_freetime_txt.text = Helper.TimeToString(freeConfig.i2 * 1000 - diffTime);
                }
            }
            else
            {
                wj_free_txt.gameObject.SetActive(false);
                wj_freetime_txt.gameObject.SetActive(false);
            }

            // With the free label visible, the cost icon is hidden and the button text reads "免费".
            if (wj_free_txt.gameObject.activeSelf == true)
            {
                if (wj_one_sp.gameObject.activeSelf == true)
                {
                    wj_one_sp.gameObject.SetActive(false);
                }
                wj_one_txt.text = "免费";
            }
            else
            {
                // The cost icon and text from entry 40 are written only when the icon was hidden,
                // that is when coming back from the free state, so they are not rewritten every
                // half second.
                if (wj_one_sp.gameObject.activeSelf == false)
                {
                    wj_one_sp.gameObject.SetActive(true);
                    ConstConfig oneConfig = ConfigManager.Instance.Get<ConstConfig>(40);
                    wj_one_sp.sprite = Helper.GetIcon(oneConfig.a1[0]);
                    wj_one_txt.text = oneConfig.a1[1].ToString();
                }
            }
        }

        /// <summary>
        /// Shows the skill page. The single draw is handled by RefreshSkillFree (entries 47 and
        /// 45), and entry 46 supplies the ten-draw cost and the owned count.
        /// </summary>
        void SkillPanel()
        {
            shenjiang.SetActive(false);
            wujiang.SetActive(false);
            skill.SetActive(true);
            RefreshSkillFree();
            ConstConfig tenConfig = ConfigManager.Instance.Get<ConstConfig>(46);
            skill_ten_txt.text = tenConfig.a1[1].ToString();
            skill_ten_sp.sprite = Helper.GetIcon(tenConfig.a1[0]);
            skill_juan_txt.text = Game.localPlayer.OpAttr(0, tenConfig.a1[0], AttributeType.Count, AttrOp.GetVal, default(FuncParam)).ToString();
        }

        /// <summary>
        /// Same logic as RefreshWJFree, but it uses baseInfo.SkillFree, SkillFreeTime and entries
        /// 47 and 45. OnclickSkill_One repeats the free test.
        /// </summary>
        void RefreshSkillFree()
        {
            ConstConfig freeConfig = ConfigManager.Instance.Get<ConstConfig>(47);
            if (Game.localPlayer.baseInfo.SkillFree < freeConfig.i1)
            {
                long diffTime = Game.gameTime - Game.localPlayer.baseInfo.SkillFreeTime;
                if (diffTime < 0 ||  diffTime > freeConfig.i2 * 1000)
                {
                    skill_free_txt.gameObject.SetActive(true);
                    skill_freetime_txt.gameObject.SetActive(false);
                    skill_free_txt.text = string.Format("{0} / {1}", freeConfig.i1 - Game.localPlayer.baseInfo.SkillFree, freeConfig.i1);
                }
                else
                {
                    skill_free_txt.gameObject.SetActive(false);
                    skill_freetime_txt.gameObject.SetActive(true);
                    skill_freetime_txt.text = Helper.TimeToString(freeConfig.i2 * 1000 - diffTime);
                }
            }
            else
            {
                skill_free_txt.gameObject.SetActive(false);
                skill_freetime_txt.gameObject.SetActive(false);
            }

            if (skill_free_txt.gameObject.activeSelf == true)
            {
                if (skill_one_sp.gameObject.activeSelf == true)
                {
                    skill_one_sp.gameObject.SetActive(false);
                }
                skill_one_txt.text = "免费";
            }
            else
            {
                if (skill_one_sp.gameObject.activeSelf == false)
                {
                    skill_one_sp.gameObject.SetActive(true);
                    ConstConfig oneConfig = ConfigManager.Instance.Get<ConstConfig>(45);
                    skill_one_sp.sprite = Helper.GetIcon(oneConfig.a1[0]);
                    skill_one_txt.text = oneConfig.a1[1].ToString();
                }
            }
        }

        /// <summary>
        /// Opens the pool preview for the running ShenJiang activity, reading the loot table named
        /// by the activity config's one_lootid.
        /// </summary>
        void OnclickShenJiangPool()
        {
            ActivityInfo activityInfo = SystemManager.Get<ActivitySystem>().FindByType(ActivityType.ShenJiang);
            Activity_ShenJiang config = activityInfo.GetShenJiangConfig();
            LootConfig lootConfig = ConfigManager.Instance.Get<LootConfig>(config.one_lootid);
            // The list is borrowed from ListPoolManager and handed back at the end of the method.
            List<int> outList = ListPoolManager.Take<int>();
            int id = activityInfo.GetShenJiangId(config);
            // The list starts with the chip id of the featured item followed by 1. Then come the
            // entries LootToList appends for each non-null range, in order 1 to 4.
            outList.Add(Helper.IdToChip(id));
            outList.Add(1);
            if (lootConfig.ids_range_1 != null)
                Helper.LootToList(lootConfig.ids_range_1, outList);
            if (lootConfig.ids_range_2 != null)
                Helper.LootToList(lootConfig.ids_range_2, outList);
            if (lootConfig.ids_range_3 != null)
                Helper.LootToList(lootConfig.ids_range_3, outList);
            if (lootConfig.ids_range_4 != null)
                Helper.LootToList(lootConfig.ids_range_4, outList);
            // The cast assumes UIManager.Show returns the pool panel for this FrameType.
            ChouAwardPoolPanel panel = UIManager.Instance.Show(FrameType.ChouAwardPoolPanel) as ChouAwardPoolPanel;
            panel.Add("奖励道具", outList);
            ListPoolManager.Back(outList);
        }

        /// <summary>
        /// Builds the normal WuJiang pool preview from the loot table whose id is entry 40's i1. It
        /// splits the ranges into hero rewards and other items.
        /// </summary>
        void OnclickWuJiangPool()
        {
            List<int> outList1 = ListPoolManager.Take<int>();
            List<int> outList2 = ListPoolManager.Take<int>();
            ConstConfig config = ConfigManager.Instance.Get<ConstConfig>(40);
            LootConfig lootConfig = ConfigManager.Instance.Get<LootConfig>(config.i1);
            if (lootConfig.ids_range_1 != null)
            {
                // Each range is classified by the type of its first id only, and the whole range
                // then goes to one list. Ranges whose first id is ItHero or ItHeroChip go under
                // "奖励武将", and the rest go under "奖励道具".
                ItemType itemType = Helper.GetItemType(lootConfig.ids_range_1[0]);
                if (itemType == ItemType.ItHero || itemType == ItemType.ItHeroChip)
                {
                    Helper.LootToList(lootConfig.ids_range_1, outList1);
                }
                else
                {
                    Helper.LootToList(lootConfig.ids_range_1, outList2);
                }
            }
            if (lootConfig.ids_range_2 != null)
            {
                ItemType itemType = Helper.GetItemType(lootConfig.ids_range_2[0]);
                if (itemType == ItemType.ItHero || itemType == ItemType.ItHeroChip)
                {
                    Helper.LootToList(lootConfig.ids_range_2, outList1);
                }
                else
                {
                    Helper.LootToList(lootConfig.ids_range_2, outList2);
                }
            }
            if (lootConfig.ids_range_3 != null)
            {
                ItemType itemType = Helper.GetItemType(lootConfig.ids_range_3[0]);
                if (itemType == ItemType.ItHero || itemType == ItemType.ItHeroChip)
                {
                    Helper.LootToList(lootConfig.ids_range_3, outList1);
                }
                else
                {
                    Helper.LootToList(lootConfig.ids_range_3, outList2);
                }
            }
            if (lootConfig.ids_range_4 != null)
            {
                ItemType itemType = Helper.GetItemType(lootConfig.ids_range_4[0]);
                if (itemType == ItemType.ItHero || itemType == ItemType.ItHeroChip)
                {
                    Helper.LootToList(lootConfig.ids_range_4, outList1);
                }
                else
                {
                    Helper.LootToList(lootConfig.ids_range_4, outList2);
                }
            }
            // Both sections are added even when a list is empty, hero list first.
            ChouAwardPoolPanel panel = UIManager.Instance.Show(FrameType.ChouAwardPoolPanel) as ChouAwardPoolPanel;
            panel.Add("奖励武将", outList1);
            panel.Add("奖励道具", outList2);
            // Both borrowed lists are returned after the panel has been given them.
            ListPoolManager.Back(outList1);
            ListPoolManager.Back(outList2);
        }

        /// <summary>
        /// Same as OnclickWuJiangPool, but the loot table id comes from entry 42's i1.
        /// </summary>
        void OnclickGaoJiWuJiangPool()
        {
            List<int> outList1 = ListPoolManager.Take<int>();
            List<int> outList2 = ListPoolManager.Take<int>();
            ConstConfig config = ConfigManager.Instance.Get<ConstConfig>(42);
            LootConfig lootConfig = ConfigManager.Instance.Get<LootConfig>(config.i1);
            if (lootConfig.ids_range_1 != null)
            {
                ItemType itemType = Helper.GetItemType(lootConfig.ids_range_1[0]);
                if (itemType == ItemType.ItHero || itemType == ItemType.ItHeroChip)
                {
                    Helper.LootToList(lootConfig.ids_range_1, outList1);
                }
                else
                {
                    Helper.LootToList(lootConfig.ids_range_1, outList2);
                }
            }
            if (lootConfig.ids_range_2 != null)
            {
                ItemType itemType = Helper.GetItemType(lootConfig.ids_range_2[0]);
                if (itemType == ItemType.ItHero || itemType == ItemType.ItHeroChip)
                {
                    Helper.LootToList(lootConfig.ids_range_2, outList1);
                }
                else
                {
                    Helper.LootToList(lootConfig.ids_range_2, outList2);
                }
            }
            if (lootConfig.ids_range_3 != null)
            {
                ItemType itemType = Helper.GetItemType(lootConfig.ids_range_3[0]);
                if (itemType == ItemType.ItHero || itemType == ItemType.ItHeroChip)
                {
                    Helper.LootToList(lootConfig.ids_range_3, outList1);
                }
                else
                {
                    Helper.LootToList(lootConfig.ids_range_3, outList2);
                }
            }
            if (lootConfig.ids_range_4 != null)
            {
                ItemType itemType = Helper.GetItemType(lootConfig.ids_range_4[0]);
                if (itemType == ItemType.ItHero || itemType == ItemType.ItHeroChip)
                {
                    Helper.LootToList(lootConfig.ids_range_4, outList1);
                }
                else
                {
                    Helper.LootToList(lootConfig.ids_range_4, outList2);
                }
            }
            ChouAwardPoolPanel panel = UIManager.Instance.Show(FrameType.ChouAwardPoolPanel) as ChouAwardPoolPanel;
            panel.Add("奖励武将", outList1);
            panel.Add("奖励道具", outList2);
            ListPoolManager.Back(outList1);
            ListPoolManager.Back(outList2);
        }

        /// <summary>
        /// Skill pool preview: all four ranges of the loot table from entry 45's i1 go into one
        /// list, with no type split.
        /// </summary>
        void OnclickSkillPool()
        {
            ConstConfig config = ConfigManager.Instance.Get<ConstConfig>(45);
            LootConfig lootConfig = ConfigManager.Instance.Get<LootConfig>(config.i1);
            List<int> outList = ListPoolManager.Take<int>();
            if (lootConfig.ids_range_1 != null)
                Helper.LootToList(lootConfig.ids_range_1, outList);
            if (lootConfig.ids_range_2 != null)
                Helper.LootToList(lootConfig.ids_range_2, outList);
            if (lootConfig.ids_range_3 != null)
                Helper.LootToList(lootConfig.ids_range_3, outList);
            if (lootConfig.ids_range_4 != null)
                Helper.LootToList(lootConfig.ids_range_4, outList);
            ChouAwardPoolPanel panel = UIManager.Instance.Show(FrameType.ChouAwardPoolPanel) as ChouAwardPoolPanel;
            panel.Add("", outList);
            ListPoolManager.Back(outList);
        }

        /// <summary>
        /// Opens ChouSwitchSJPanel; this panel does not refresh itself here.
        /// </summary>
        void OnclickSwitch()
        {
            UIManager.Instance.Show(FrameType.ChouSwitchSJPanel);
        }

        /// <summary>
        /// Checks the activity before charging. A missing or non-running activity triggers Refresh,
        /// which can remove the ShenJiang tab, instead of a draw.
        /// </summary>
        void OnclickSJ_One()
        {
            ActivityInfo activityInfo = SystemManager.Get<ActivitySystem>().FindByType(ActivityType.ShenJiang);
            if (activityInfo == null || (activityInfo != null && activityInfo.state != ActivityState.Run))
            {
                Refresh();
                return;
            }
            Activity_ShenJiang config = activityInfo.GetShenJiangConfig();
            // Passes the one-draw cost pair and a label to CostAsset, with Chou_SJ_One as the
            // follow-up that sends the draw.
            Helper.CostAsset(config.one_costs, Chou_SJ_One, "神将招募");
        }

        /// <summary>
        /// Sends the single ShenJiang draw as a C2G_TriggerActivityRequest with Op set from
        /// ChouSJType.One.
        /// </summary>
        async void Chou_SJ_One()
        {
            ActivityInfo activityInfo = SystemManager.Get<ActivitySystem>().FindByType(ActivityType.ShenJiang);
            // The activity is checked again because the callback runs separately from the click
            // check.
            if (activityInfo == null || (activityInfo != null && activityInfo.state != ActivityState.Run))
            {
                Refresh();
                return;
            }
            C2G_TriggerActivityRequest request = new C2G_TriggerActivityRequest();
            request.ActivityId = activityInfo.Id;
            request.Op = (int)ChouSJType.One;
            // The response cast yields null for a missing reply or a reply of another type.
            G2C_TriggerActivityResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_TriggerActivityResponse;
            // On success the page is redrawn first, so owned counts and the featured item update,
            // and then the awards are shown.
            if (response != null && response.ErrorCode == 0)
            {
                ShenJiangPanel();
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
            }
            else
            {
                // A null response shows nothing; only a real error code produces a hint.
                if (response != null)
                    Helper.ShowHint(response.ErrorCode);
            }
        }

        /// <summary>
        /// Same flow as OnclickSJ_One, using ten_costs and Chou_SJ_Ten.
        /// </summary>
        void OnclickSJ_Ten()
        {
            ActivityInfo activityInfo = SystemManager.Get<ActivitySystem>().FindByType(ActivityType.ShenJiang);
            if (activityInfo == null || (activityInfo != null && activityInfo.state != ActivityState.Run))
            {
                Refresh();
                return;
            }
            Activity_ShenJiang config = activityInfo.GetShenJiangConfig();
            Helper.CostAsset(config.ten_costs, Chou_SJ_Ten, "神将招募");
        }

        /// <summary>
        /// Same as Chou_SJ_One, but Op is ChouSJType.Ten.
        /// </summary>
        async void Chou_SJ_Ten()
        {
            ActivityInfo activityInfo = SystemManager.Get<ActivitySystem>().FindByType(ActivityType.ShenJiang);
            if (activityInfo == null || (activityInfo != null && activityInfo.state != ActivityState.Run))
            {
                Refresh();
                return;
            }
            C2G_TriggerActivityRequest request = new C2G_TriggerActivityRequest();
            request.ActivityId = activityInfo.Id;
            request.Op = (int)ChouSJType.Ten;
            G2C_TriggerActivityResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_TriggerActivityResponse;
            if (response != null && response.ErrorCode == 0)
            {
                ShenJiangPanel();
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
            }
            else
            {
                if (response != null)
                    Helper.ShowHint(response.ErrorCode);
            }
        }

        /// <summary>
        /// Free single WuJiang draw when available, otherwise a paid draw through CostAsset. The
        /// free test must match RefreshWJFree's, or the button text and the request will disagree.
        /// </summary>
        async void OnclickWJ_One()
        {
            bool isFree = false;
            ConstConfig freeConfig = ConfigManager.Instance.Get<ConstConfig>(44);
            // Same condition as RefreshWJFree: under the limit i1, and either a negative diffTime
            // or one past i2 * 1000.
            if (Game.localPlayer.baseInfo.HeroFree < freeConfig.i1)
            {
                long diffTime = Game.gameTime - Game.localPlayer.baseInfo.HeroFreeTime;
                if (diffTime < 0 ||  diffTime > freeConfig.i2 * 1000)
                {
                    isFree = true;
                }
            }
            if (isFree)
            {
                C2G_ChouHeroRequest request = new C2G_ChouHeroRequest();
                request.Op = (int)ChouWJType.One;
                // The free request skips CostAsset entirely, so whether the draw is allowed is
                // left to the server response.
                request.IsFree = true;
                G2C_ChouHeroResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_ChouHeroResponse;
                if (response != null && response.ErrorCode == 0)
                {
                    UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
                    WuJiangePanel();
                }
                else
                {
                    if (response != null)
                        Helper.ShowHint(response.ErrorCode);
                }
            }
            else
            {
                // A paid single draw uses entry 40's cost pair, the same one RefreshWJFree shows
                // on the button.
                ConstConfig costConfig = ConfigManager.Instance.Get<ConstConfig>(40);
                Helper.CostAsset(costConfig.a1, Chou_WJ_One, "武将招募");
            }
        }

        /// <summary>
        /// Paid single WuJiang draw sent after CostAsset. On success the award panel is shown
        /// first, then the page is redrawn.
        /// </summary>
        async void Chou_WJ_One()
        {
            C2G_ChouHeroRequest request = new C2G_ChouHeroRequest();
            request.Op = (int)ChouWJType.One;
            request.IsFree = false;
            G2C_ChouHeroResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_ChouHeroResponse;
            if (response != null && response.ErrorCode == 0)
            {
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
                WuJiangePanel();
            }
            else
            {
                if (response != null)
                    Helper.ShowHint(response.ErrorCode);
            }
        }

        /// <summary>
        /// Ten-draw charged by entry 41's cost pair, with no free path.
        /// </summary>
        void OnclickWJ_Ten()
        {
            ConstConfig costConfig = ConfigManager.Instance.Get<ConstConfig>(41);
            Helper.CostAsset(costConfig.a1, Chou_WJ_Ten, "武将招募");
        }

        /// <summary>
        /// IsFree is not set on this request.
        /// </summary>
        async void Chou_WJ_Ten()
        {
            C2G_ChouHeroRequest request = new C2G_ChouHeroRequest();
            request.Op = (int)ChouWJType.Ten;
            G2C_ChouHeroResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_ChouHeroResponse;
            if (response != null && response.ErrorCode == 0)
            {
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
                WuJiangePanel();
            }
            else
            {
                if (response != null)
                    Helper.ShowHint(response.ErrorCode);
            }
        }

        /// <summary>
        /// GaoJi single draw charged by entry 42's cost pair.
        /// </summary>
        void OnclickGJ_WJ_One()
        {
            ConstConfig costConfig = ConfigManager.Instance.Get<ConstConfig>(42);
            Helper.CostAsset(costConfig.a1, Chou_GJ_WJ_One, "高级武将招募");
        }

        /// <summary>
        /// Sends Op GaoJIOne; the success and error handling match the other WuJiang draws.
        /// </summary>
        async void Chou_GJ_WJ_One()
        {
            C2G_ChouHeroRequest request = new C2G_ChouHeroRequest();
            request.Op = (int)ChouWJType.GaoJIOne;
            G2C_ChouHeroResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_ChouHeroResponse;
            if (response != null && response.ErrorCode == 0)
            {
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
                WuJiangePanel();
            }
            else
            {
                if (response != null)
                    Helper.ShowHint(response.ErrorCode);
            }
        }

        /// <summary>
        /// GaoJi ten-draw charged by entry 43's cost pair.
        /// </summary>
        void OnclickGJ_WJ_Ten()
        {
            ConstConfig costConfig = ConfigManager.Instance.Get<ConstConfig>(43);
            Helper.CostAsset(costConfig.a1, Chou_GJ_WJ_Ten, "高级武将招募");
        }

        /// <summary>
        /// Sends Op GaoJITen and redraws the WuJiang page on success.
        /// </summary>
        async void Chou_GJ_WJ_Ten()
        {
            C2G_ChouHeroRequest request = new C2G_ChouHeroRequest();
            request.Op = (int)ChouWJType.GaoJITen;
            G2C_ChouHeroResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_ChouHeroResponse;
            if (response != null && response.ErrorCode == 0)
            {
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
                WuJiangePanel();
            }
            else
            {
                if (response != null)
                    Helper.ShowHint(response.ErrorCode);
            }
        }

        /// <summary>
        /// Skill counterpart of OnclickWJ_One. Its free test must match RefreshSkillFree, using
        /// entry 47 and the SkillFree fields.
        /// </summary>
        async void OnclickSkill_One()
        {
            bool isFree = false;
            ConstConfig freeConfig = ConfigManager.Instance.Get<ConstConfig>(47);
            if (Game.localPlayer.baseInfo.SkillFree < freeConfig.i1)
            {
                long diffTime = Game.gameTime - Game.localPlayer.baseInfo.SkillFreeTime;
                if (diffTime < 0 ||  diffTime > freeConfig.i2 * 1000)
                {
                    isFree = true;
                }
            }
            // A free draw goes straight to the server, and a paid one goes through CostAsset with
            // entry 45's cost pair.
            if (isFree)
            {
                C2G_ChouSkillRequest request = new C2G_ChouSkillRequest();
                request.Op = (int)ChouSkillType.One;
                request.IsFree = true;
                G2C_ChouSkillResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_ChouSkillResponse;
                if (response != null && response.ErrorCode == 0)
                {
                    UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
                    SkillPanel();
                }
                else
                {
                    if (response != null)
                        Helper.ShowHint(response.ErrorCode);
                }
            }
            else
            {
                ConstConfig costConfig = ConfigManager.Instance.Get<ConstConfig>(45);
                Helper.CostAsset(costConfig.a1, Chou_Skill_One, "技能研究");
            }
        }

        /// <summary>
        /// Paid single skill draw, sent after CostAsset with IsFree false. On success the skill
        /// page is redrawn.
        /// </summary>
        async void Chou_Skill_One()
        {
            C2G_ChouSkillRequest request = new C2G_ChouSkillRequest();
            request.Op = (int)ChouSkillType.One;
            request.IsFree = false;
            G2C_ChouSkillResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_ChouSkillResponse;
            if (response != null && response.ErrorCode == 0)
            {
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
                SkillPanel();
            }
            else
            {
                if (response != null)
                    Helper.ShowHint(response.ErrorCode);
            }
        }

        /// <summary>
        /// Skill ten-draw charged by entry 46's cost pair.
        /// </summary>
        void OnclickSkill_Ten()
        {
            ConstConfig costConfig = ConfigManager.Instance.Get<ConstConfig>(46);
            Helper.CostAsset(costConfig.a1, Chou_Skill_Ten, "技能研究");
        }

        /// <summary>
        /// Sends Op ChouSkillType.Ten without setting IsFree.
        /// </summary>
        async void Chou_Skill_Ten()
        {
            C2G_ChouSkillRequest request = new C2G_ChouSkillRequest();
            request.Op = (int)ChouSkillType.Ten;
            G2C_ChouSkillResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_ChouSkillResponse;
            if (response != null && response.ErrorCode == 0)
            {
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
                SkillPanel();
            }
            else
            {
                if (response != null)
                    Helper.ShowHint(response.ErrorCode);
            }
        }
        #endregion  

        #region IReferenceCollector
        /// <summary>
        /// Collector given to InitData; the widget lookups below go through it.
        /// </summary>
        public ReferenceCollector Rc
        {
            get;
            set;
        }
        #endregion

        #region 自动化代码
        /// <summary>
        /// Widget references filled by InitData and set back to null by ClearData. The names match
        /// the keys used in the lookups.
        /// </summary>
        public Transform toggles;
        public GameObject shenjiang;
        public GameObject wujiang;
        public GameObject skill;
        public Image sp_sj;
        public Button switch_btn;
        public Text txt_shengjiang;
        public Image sp_shengjiang;
        public Button sjpool_btn;
        public Button sj_one_btn;
        public Image sj_one_sp;
        public Text sj_one_txt;
        public Button sj_ten_btn;
        public Image sj_ten_sp;
        public Text sj_ten_txt;
        public Text sj_juan_txt;
        public Text txt_time;
        public Button wjpool_btn;
        public Button wj_one_btn;
        public Button wj_ten_btn;
        public Image wj_one_sp;
        public Image wj_ten_sp;
        public Text wj_one_txt;
        public Text wj_ten_txt;
        public Text wj_juan_txt;
        public Text wj_free_txt;
        public Text wj_freetime_txt;
        public Button wj_gjpool_btn;
        public Button wj_gjone_btn;
        public Button wj_gjten_btn;
        public Text wj_gjone_txt;
        public Text wj_gjten_txt;
        public Image wj_gjone_sp;
        public Image wj_gjten_sp;
        public Text wj_gjjuan_txt;
        public Button skillpool_btn;
        public Button skill_one_btn;
        public Button skill_ten_btn;
        public Button skillKu_btn;
        public Image skill_one_sp;
        public Image skill_ten_sp;
        public Text skill_one_txt;
        public Text skill_ten_txt;
        public Text skill_juan_txt;
        public Text skill_free_txt;
        public Text skill_freetime_txt;
        public Button btn_close;
 
        /// <summary>
        /// Looks up each widget by key in the collector and fetches the needed component. A missing
        /// key or component fails here rather than later in Init.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            // Only the Transform of the toggles object is kept; the toggle manager builds its
            // toggles under it.
            toggles = Rc.Get<GameObject>("toggles").transform;
            shenjiang = Rc.Get<GameObject>("shenjiang");
            wujiang = Rc.Get<GameObject>("wujiang");
            skill = Rc.Get<GameObject>("skill");
            sp_sj = Rc.Get<GameObject>("sp_sj").GetComponent<Image>();
            switch_btn = Rc.Get<GameObject>("switch_btn").GetComponent<Button>();
            txt_shengjiang = Rc.Get<GameObject>("txt_shengjiang").GetComponent<Text>();
            sp_shengjiang = Rc.Get<GameObject>("sp_shengjiang").GetComponent<Image>();
            sjpool_btn = Rc.Get<GameObject>("sjpool_btn").GetComponent<Button>();
            sj_one_btn = Rc.Get<GameObject>("sj_one_btn").GetComponent<Button>();
            sj_one_sp = Rc.Get<GameObject>("sj_one_sp").GetComponent<Image>();
            sj_one_txt = Rc.Get<GameObject>("sj_one_txt").GetComponent<Text>();
            sj_ten_btn = Rc.Get<GameObject>("sj_ten_btn").GetComponent<Button>();
            sj_ten_sp = Rc.Get<GameObject>("sj_ten_sp").GetComponent<Image>();
            sj_ten_txt = Rc.Get<GameObject>("sj_ten_txt").GetComponent<Text>();
            sj_juan_txt = Rc.Get<GameObject>("sj_juan_txt").GetComponent<Text>();
            txt_time = Rc.Get<GameObject>("txt_time").GetComponent<Text>();
            wjpool_btn = Rc.Get<GameObject>("wjpool_btn").GetComponent<Button>();
            wj_one_btn = Rc.Get<GameObject>("wj_one_btn").GetComponent<Button>();
            wj_ten_btn = Rc.Get<GameObject>("wj_ten_btn").GetComponent<Button>();
            wj_one_sp = Rc.Get<GameObject>("wj_one_sp").GetComponent<Image>();
            wj_ten_sp = Rc.Get<GameObject>("wj_ten_sp").GetComponent<Image>();
            wj_one_txt = Rc.Get<GameObject>("wj_one_txt").GetComponent<Text>();
            wj_ten_txt = Rc.Get<GameObject>("wj_ten_txt").GetComponent<Text>();
            wj_juan_txt = Rc.Get<GameObject>("wj_juan_txt").GetComponent<Text>();
            wj_free_txt = Rc.Get<GameObject>("wj_free_txt").GetComponent<Text>();
            wj_freetime_txt = Rc.Get<GameObject>("wj_freetime_txt").GetComponent<Text>();
            wj_gjpool_btn = Rc.Get<GameObject>("wj_gjpool_btn").GetComponent<Button>();
            wj_gjone_btn = Rc.Get<GameObject>("wj_gjone_btn").GetComponent<Button>();
            wj_gjten_btn = Rc.Get<GameObject>("wj_gjten_btn").GetComponent<Button>();
            wj_gjone_txt = Rc.Get<GameObject>("wj_gjone_txt").GetComponent<Text>();
            wj_gjten_txt = Rc.Get<GameObject>("wj_gjten_txt").GetComponent<Text>();
            wj_gjone_sp = Rc.Get<GameObject>("wj_gjone_sp").GetComponent<Image>();
            wj_gjten_sp = Rc.Get<GameObject>("wj_gjten_sp").GetComponent<Image>();
            wj_gjjuan_txt = Rc.Get<GameObject>("wj_gjjuan_txt").GetComponent<Text>();
            skillpool_btn = Rc.Get<GameObject>("skillpool_btn").GetComponent<Button>();
            skill_one_btn = Rc.Get<GameObject>("skill_one_btn").GetComponent<Button>();
            skill_ten_btn = Rc.Get<GameObject>("skill_ten_btn").GetComponent<Button>();
            skillKu_btn = Rc.Get<GameObject>("skillKu_btn").GetComponent<Button>();
            skill_one_sp = Rc.Get<GameObject>("skill_one_sp").GetComponent<Image>();
            skill_ten_sp = Rc.Get<GameObject>("skill_ten_sp").GetComponent<Image>();
            skill_one_txt = Rc.Get<GameObject>("skill_one_txt").GetComponent<Text>();
            skill_ten_txt = Rc.Get<GameObject>("skill_ten_txt").GetComponent<Text>();
            skill_juan_txt = Rc.Get<GameObject>("skill_juan_txt").GetComponent<Text>();
            skill_free_txt = Rc.Get<GameObject>("skill_free_txt").GetComponent<Text>();
            skill_freetime_txt = Rc.Get<GameObject>("skill_freetime_txt").GetComponent<Text>();
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
        }
 
        /// <summary>
        /// Removes every click listener, including those added by Init, before dropping each
        /// reference. Init has to run again after a new InitData before the buttons respond.
        /// </summary>
        public void ClearData()
        {
            toggles = null;
            shenjiang = null;
            wujiang = null;
            skill = null;
            sp_sj = null;
            // The null checks let ClearData run safely even if InitData never filled a field.
            if (this.switch_btn != null)
                this.switch_btn.onClick.RemoveAllListeners();
            switch_btn = null;
            txt_shengjiang = null;
            sp_shengjiang = null;
            if (this.sjpool_btn != null)
                this.sjpool_btn.onClick.RemoveAllListeners();
            sjpool_btn = null;
            if (this.sj_one_btn != null)
                this.sj_one_btn.onClick.RemoveAllListeners();
            sj_one_btn = null;
            sj_one_sp = null;
            sj_one_txt = null;
            if (this.sj_ten_btn != null)
                this.sj_ten_btn.onClick.RemoveAllListeners();
            sj_ten_btn = null;
            sj_ten_sp = null;
            sj_ten_txt = null;
            sj_juan_txt = null;
            txt_time = null;
            if (this.wjpool_btn != null)
                this.wjpool_btn.onClick.RemoveAllListeners();
            wjpool_btn = null;
            if (this.wj_one_btn != null)
                this.wj_one_btn.onClick.RemoveAllListeners();
            wj_one_btn = null;
            if (this.wj_ten_btn != null)
                this.wj_ten_btn.onClick.RemoveAllListeners();
            wj_ten_btn = null;
            wj_one_sp = null;
            wj_ten_sp = null;
            wj_one_txt = null;
            wj_ten_txt = null;
            wj_juan_txt = null;
            wj_free_txt = null;
            wj_freetime_txt = null;
            if (this.wj_gjpool_btn != null)
                this.wj_gjpool_btn.onClick.RemoveAllListeners();
            wj_gjpool_btn = null;
            if (this.wj_gjone_btn != null)
                this.wj_gjone_btn.onClick.RemoveAllListeners();
            wj_gjone_btn = null;
            if (this.wj_gjten_btn != null)
                this.wj_gjten_btn.onClick.RemoveAllListeners();
            wj_gjten_btn = null;
            wj_gjone_txt = null;
            wj_gjten_txt = null;
            wj_gjone_sp = null;
            wj_gjten_sp = null;
            wj_gjjuan_txt = null;
            if (this.skillpool_btn != null)
                this.skillpool_btn.onClick.RemoveAllListeners();
            skillpool_btn = null;
            if (this.skill_one_btn != null)
                this.skill_one_btn.onClick.RemoveAllListeners();
            skill_one_btn = null;
            if (this.skill_ten_btn != null)
                this.skill_ten_btn.onClick.RemoveAllListeners();
            skill_ten_btn = null;
            if (this.skillKu_btn != null)
                this.skillKu_btn.onClick.RemoveAllListeners();
            skillKu_btn = null;
            skill_one_sp = null;
            skill_ten_sp = null;
            skill_one_txt = null;
            skill_ten_txt = null;
            skill_juan_txt = null;
            skill_free_txt = null;
            skill_freetime_txt = null;
            if (this.btn_close != null)
                this.btn_close.onClick.RemoveAllListeners();
            btn_close = null;
        }
        #endregion
    }
}
