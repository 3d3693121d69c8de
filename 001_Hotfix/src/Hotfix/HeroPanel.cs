/*
 * Lists heroes in a virtualized scroll view, three per row. Rows of owned heroes come first, then
 * one empty spacer row, then rows of heroes not yet owned. Refresh(bool) rebuilds both lists,
 * recomputes the row counts and passes the new total to the LoopListView2, which then calls
 * OnGetItemByIndex for each visible row. Show resets the scroll position, while HeroChange and
 * HeroChipChange events and Refresh() redraw in place.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.UI;
using TMPro;
using hw;
using Hotfix.Config;
using SuperScrollView;
using Data;

namespace Hotfix
{
	public class HeroPanel : Frame, IReferenceCollector
	{
		public LoopListView2 ScrollView;
        public ReferenceCollector Rc { get; set; }
        private List<CharacterLevelConfig> notOwnHeroes = new List<CharacterLevelConfig>();
        private List<HeroInfo> ownHeroes = new List<HeroInfo>();
        /// <summary>
        /// Cells per row. CalCount and OnGetItemByIndex both rely on it, so both change together.
        /// </summary>
        private int lineElemCount = 3;
        private int total = 0;
        private int notOwnLine = 0;
        private int ownLine = 0;

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.ScrollView = rc.Get<GameObject>("ScrollView").GetComponent<LoopListView2>();
        }

        public void ClearData()
        {
            ScrollView=null;
        }

        public override void Init()
        {
            base.Init();
            ScrollView.InitListView(3, OnGetItemByIndex);
            AddRegister(EventIdType.HeroChange, HeroChangeEvent);
            AddRegister(EventIdType.HeroChipChange, HeroChangeEvent);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            Refresh(true);
        }

        public override void Refresh()
        {
            Refresh(false);
        }

        private void HeroChangeEvent(EventPackage package)
        {
            Refresh(false);
        }

        /// <summary>
        /// Rows below ownLine hold owned heroes, row ownLine is the spacer, and later rows are
        /// shifted back by ownLine + 1 into notOwnHeroes. With 7 owned and 4 not owned, rows 0-2
        /// are owned (the third has one hero), row 3 is the spacer, row 4 holds not-owned 0-2 and
        /// row 5 holds not-owned 3.
        /// </summary>
        SuperScrollView.LoopListViewItem2 OnGetItemByIndex(SuperScrollView.LoopListView2 listView, int index)
        {
            if (index < 0 || index >= total) return null;
            //具备的英雄
            SuperScrollView.LoopListViewItem2 item = null;
            if (index < ownLine)
            {
                item = listView.NewListViewItem("heroline");
                HeroElemManager manager = null;
                // The element manager is created once per row object and kept in UserObjectData,
                // so recycled rows reuse it. ResetAll clears the old cells before refilling.
                if (item.UserObjectData == null)
                {
                    manager = new HeroElemManager(item.gameObject.transform);
                    item.UserObjectData = manager;
                }
                else
                {
                    manager = item.UserObjectData as HeroElemManager;
                }
                manager.ResetAll();
                int line = index * this.lineElemCount;
                for (int i = 0; i < lineElemCount; i++)
                {
                    // The last row can be partial, so the loop stops at the end of the list.
                    if ((line + i) >= ownHeroes.Count) break;
                    HeroElem obj = manager.Take();
                    obj.Refresh(ownHeroes[line + i]);
                    // Moving each cell to the end keeps pooled cells in list order.
                    obj.obj.transform.SetAsLastSibling();
                }
            }
            else if(index == ownLine)
            {
                //空一行保证布局在一行排一个
                item = listView.NewListViewItem("notline");
            }
            else
            {
                index = index - ownLine - 1;
                item = listView.NewListViewItem("unlockheroline");
                UnlockHeroElemManager manager = null;
                if (item.UserObjectData == null)
                {
                    manager = new UnlockHeroElemManager(item.gameObject.transform);
                    item.UserObjectData = manager;
                }
                else
                {
                    manager = item.UserObjectData as UnlockHeroElemManager;
                }
                manager.ResetAll();
                int line = index * this.lineElemCount;
                for (int i = 0; i < lineElemCount; i++)
                {
                    if ((line + i) >= notOwnHeroes.Count) break;
                    UnlockHeroElem obj = manager.Take();
                    obj.Refresh(notOwnHeroes[line + i]);
                    obj.obj.transform.SetAsLastSibling();
                }
            }

            return item;
        }

        /// <summary>
        /// resetPos goes to SetListItemCount. RefreshAllShownItem then redraws rows already on
        /// screen, which would otherwise keep old data.
        /// </summary>
        public void Refresh(bool resetPos)
        {
            notOwnHeroes.Clear();
            ownHeroes.Clear();
            RefreshAll();
            ScrollView.SetListItemCount(total, resetPos);
            ScrollView.RefreshAllShownItem();
        }

        /// <summary>
        /// Row counts use ceiling division: 7 heroes give 7 / 3 = 2, plus 1 for the remainder, so 3
        /// rows. The spacer row is counted only when there are not-owned heroes, so with none,
        /// total equals ownLine.
        /// </summary>
        private void CalCount()
        {
            ownLine = ownHeroes.Count / lineElemCount;
            if (ownHeroes.Count % lineElemCount != 0)
            {
                ownLine += 1;
            }
            notOwnLine = notOwnHeroes.Count / lineElemCount;
            if (notOwnHeroes.Count % lineElemCount != 0)
            {
                notOwnLine += 1;
            }
            total = ownLine + (notOwnLine > 0 ? notOwnLine + 1 : notOwnLine);
        }

        private void Sort()
        {
            notOwnHeroes.Sort((x, y) =>
            {
                return x.Id.CompareTo(y.Id);
            });
            ownHeroes.Sort((x, y) =>
            {
                return x.Cid.CompareTo(y.Cid);
            });
        }

        /// <summary>
        /// CalCount runs before Sort; it reads only the list sizes, so the order does not affect
        /// it.
        /// </summary>
        private void RefreshAll()
        {
            Helper.GetNotOwnHeroConfigs(notOwnHeroes);
            ownHeroes.AddRange(Game.localPlayer.heroData.Heros);
            CalCount();
            Sort();
        }
    }
}
