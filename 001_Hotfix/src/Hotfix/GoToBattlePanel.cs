/*
 * Line-up screen for a level challenge. A fixed row of seats shows the heroes already placed in
 * battle, and a scrolling LoopListView2 lists only the heroes not yet placed. Both views are
 * rebuilt from Game.localPlayer.heroData when the panel is shown or refreshed, and when a
 * BattleHeroChange or HeroChange event arrives. The battle button checks the level progress and
 * the line-up locally, then sends a challenge request with the placed hero ids. A successful
 * response switches to the battle scene.
 */
using Config;
using Data;
using SuperScrollView;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GoToBattlePanel : Frame, IReferenceCollector
    {
        /// <summary>
        /// Working copy of the heroes not in battle, rebuilt by RefreshHeroList. OnGetItemByIndex
        /// reads it by position, so its order is the order of heroData.Heros.
        /// </summary>
        private List<HeroInfo> heros = new List<HeroInfo>();
        /// <summary>
        /// One HeroSeat per child of battlehero, in child order. Seat i shows BattleHeros[i].
        /// </summary>
        private List<HeroSeat> seats = new List<HeroSeat>();

        public Button btn_close;
        public Transform battlehero;
        public LoopListView2 herolist;
        public Button btn_battle;
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            battlehero = Rc.Get<GameObject>("battlehero").transform;
            herolist = Rc.Get<GameObject>("herolist").GetComponent<LoopListView2>();
            btn_battle = Rc.Get<GameObject>("btn_battle").GetComponent<Button>();
        }

        public void ClearData()
        {
            if(this.btn_close != null)
            {
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            this.battlehero = null;
            this.herolist = null;
            if(this.btn_battle != null)
            {
                this.btn_battle.onClick.RemoveAllListeners();
            }
            this.btn_battle = null;
        }

        /// <summary>
        /// The buttons and herolist must already be set by InitData. The list starts with zero
        /// items, and its real count is set later by RefreshHeroList.
        /// </summary>
        public override void Init()
        {
            base.Init();
            this.btn_close.onClick.AddListener(Close);
            this.btn_battle.onClick.AddListener(this.OnclickBattle);

            herolist.InitListView(0, this.OnGetItemByIndex);
            for (int i=0;i<battlehero.childCount;i++)
            {
                HeroSeat seat = new HeroSeat();
                seat.Init(battlehero.GetChild(i).gameObject);
                seats.Add(seat);
            }
            // A change to the battle line-up can move heroes in or out of the list, so that event
            // refreshes both views. A plain hero change refreshes only the list.
            AddRegister(EventIdType.BattleHeroChange, BattleHeroEventRefresh);
            AddRegister(EventIdType.HeroChange, HeroEventRefresh);
        }

        /// <summary>
        /// Only Show passes true, so the list scrolls back to its start when the panel opens but
        /// keeps its position on later refreshes.
        /// </summary>
        public override void Show(object[] arg)
        {
            base.Show(arg);
            this.RefreshBattleHero();
            this.RefreshHeroList(true);
        }

        public override void Refresh()
        {
            this.RefreshBattleHero();
            this.RefreshHeroList();
        }

        private void HeroEventRefresh(EventPackage package)
        {
            this.RefreshHeroList();
        }

        private void BattleHeroEventRefresh(EventPackage package)
        {
            this.RefreshBattleHero();
            this.RefreshHeroList();
        }
        /// <summary>
        /// Seats past the end of BattleHeros get 0, which clears them. For example, with 5 seats
        /// and 2 battle heroes, seats 0 and 1 show those hero ids and seats 2 to 4 get 0.
        /// </summary>
        private void RefreshBattleHero()
        {
            for (int i=0;i<seats.Count;i++)
            {
                if(i<Game.localPlayer.heroData.BattleHeros.Count)
                {
                    seats[i].Refresh(Game.localPlayer.heroData.BattleHeros[i]);
                }
                else
                {
                    seats[i].Refresh(0);
                }
            }
        }

        /// <summary>
        /// Heroes for which IsBattleHero(Cid) is true are left out, so a hero never appears both in
        /// a seat and in the list. RefreshAllShownItem redraws the visible items, because the data
        /// behind an index may have changed even when the count has not.
        /// </summary>
        private void RefreshHeroList(bool isResetPos=false)
        {
            this.heros.Clear();
            foreach(HeroInfo hero in Game.localPlayer.heroData.Heros)
            {
                if(!Game.localPlayer.IsBattleHero(hero.Cid))
                {
                    this.heros.Add(hero);
                }
            }
            this.herolist.SetListItemCount(heros.Count,isResetPos);
            this.herolist.RefreshAllShownItem();
        }


        /// <summary>
        /// Both local checks show a hint and return before any request is sent: one when the player
        /// has already passed every level, one when no hero is in battle. The request uses the
        /// current level id, LayerId 1, no record, and a copy of the battle hero ids.
        /// </summary>
        private async void OnclickBattle()
        {
            if (Game.localPlayer.baseInfo.IsPass)
            {
                Helper.ShowHint("已通过所有关卡!");
                return;
            }
            if (Game.localPlayer.heroData.BattleHeros.Count <= 0)
            {
                Helper.ShowHint("至少上阵1个!");
                return;
            }
            C2G_ChallengeLevelRequest req = new C2G_ChallengeLevelRequest();
            req.LevelId= Game.localPlayer.baseInfo.CurLevelId;
            req.LayerId = 1;
            req.Record = null;
            req.HeroIds.AddRange(Game.localPlayer.heroData.BattleHeros);
            G2C_ChallengeLevelResponse rsp= await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_ChallengeLevelResponse;
            if(rsp!=null)
            {
                if(rsp.ErrorCode==0)
                {
                    GameSceneManager.Leave();
                    Helper.SwitchToBattleScene("Level3");
                }
                else if(rsp.ErrorCode==10)
                {
                    // Only ErrorCode 10 gets handling here. The hero ids that were sent are handed
                    // back to localPlayer.RefreshBattleHero. Any other error code, or a null
                    // response, is ignored.
                    Game.localPlayer.RefreshBattleHero(req.HeroIds);
                }
            }
        }
        
        private string elemStr = "hero_bs_elem";

        /// <summary>
        /// The list view asks for items by index. Indices outside heros, or null entries, yield
        /// null. A recycled item keeps its hero_bs_elem in UserObjectData, so Init runs only the
        /// first time an item object is used, and each later call just refreshes it with the hero
        /// at that index.
        /// </summary>
        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            if (index < 0 || index >= this.heros.Count)
            {
                return null;
            }
            HeroInfo info = this.heros[index];
            if (info == null)
            {
                return null;
            }
            LoopListViewItem2 item = listView.NewListViewItem(elemStr);
            hero_bs_elem elem = null;
            if (item.UserObjectData == null)
            {
                elem = new hero_bs_elem();
                item.UserObjectData = elem;
                elem.Init(item.gameObject);
            }
            else
            {
                elem = item.UserObjectData as hero_bs_elem;
            }

            elem.Refresh(info);
            return item;
        }
    }
}
