/*
 * Shows a paged leaderboard with one tab per sort type and loads ranks from the gate server ten at
 * a time. Each tab's rows are cached in dic, and the player's own rank in selfRankDic, keyed by
 * the sort type that the selected toggle index is cast to. Switching tabs goes through
 * SelectOption and RefreshSelect, which show the cached rows and call Load only when that tab has
 * none. Dragging to the last loaded row calls Load for the next page. Load is throttled by
 * preTime, and LoadInfo drops replies that arrive after the panel has closed or after the list has
 * changed.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using SuperScrollView;
namespace Hotfix
{

    [AssetReferenceAttribute(@"Assets/res/Prefab/UI/ListPanel/PlayerSortPanel.prefab")]
    public class PlayerSortPanel : Frame,IReferenceCollector
    {
		public Transform toggleGroup;
		public Transform items;
		public LoopListView2 scrollView;
		public Text txt_my;
		public Button btn_close;
		public GameObject toggleprefab;
		public ReferenceCollector Rc { get ; set ; }
		/// <summary>
		/// Fills the widget fields from the prefab's reference collector; Init relies on them, so
		/// this must run first.
		/// </summary>
		public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
			toggleGroup = Rc.Get<GameObject>("toggleGroup").transform;
			items = Rc.Get<GameObject>("items").transform;
			scrollView = Rc.Get<GameObject>("scrollView").GetComponent<LoopListView2>();
			txt_my = Rc.Get<GameObject>("txt_my").GetComponent<Text>();
			btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
			toggleprefab = Rc.Get<GameObject>("toggleprefab");
        }

		public void ClearData()
        { 
            toggleGroup = null;
			items = null;
			scrollView = null;
			txt_my = null;
			// Removes the close listener that Init added before the reference is dropped.
			btn_close?.onClick.RemoveAllListeners();btn_close = null;
			toggleprefab = null;
        }


		CommonToggle2Manager toggleManager;
		/// <summary>
		/// The selected toggle index doubles as the sort type, so toggle indices and Data.SortType
		/// values must line up.
		/// </summary>
		Data.SortType sortType
		{
			get { return (Data.SortType)toggleManager.toggleSelect; }
		}
        public override void Init()
        {
            base.Init();
			// Hands RefreshSelect and SelectOption over as callbacks; the loop then adds four
			// toggles, passing 91 through 94 to RefreshSort.
			toggleManager = new CommonToggle2Manager(toggleGroup, RefreshSelect,SelectOption, null, toggleprefab);
			for (int i = 91; i <= 94; i++)
			{
				toggleManager.Take().RefreshSort(i);
			}
			scrollView.InitListView(3, OnGetItemByIndex);
			scrollView.mOnDragingAction = OnDraging;
			btn_close.onClick.AddListener(Close);
			
			

		}
		Dictionary<Data.SortType, List<Data.CommonRankElem>> dic = new Dictionary<Data.SortType, List<Data.CommonRankElem>>();
		/// <summary>
		/// A value of -1 marks a tab whose rank has not been loaded yet.
		/// </summary>
		Dictionary<Data.SortType, int> selfRankDic = new Dictionary<Data.SortType, int>();
		/// <summary>
		/// The same list instance is stored in dic, so pages that LoadInfo appends appear without
		/// another lookup.
		/// </summary>
		List<Data.CommonRankElem> curLs;
		public override void Close()
		{
			base.Close();
			// Disposes every cached row and empties each list, so the next Show reloads from rank
			// 1; the keys stay in dic and selfRankDic. Resetting preTime lets that first load pass
			// the throttle at once.
			foreach (var item in dic.Values)
			{
				foreach (var item2 in item)
				{
					item2.Dispose();
				}
				item.Clear();
			}
			preTime = 0;
		}
		public override void Show(object[] arg)
        {
            base.Show(arg);
			// Each Show starts on the level tab.
			toggleManager.toggleSelect = (int)ItemElem.Index.Sort_Level;
			toggleManager.RefreshToggle(true);
		}

		void RefreshSelfRank()
		{
			int val = -1;
			// TryGetValue overwrites val, so a missing key gives 0, not -1. Only the placeholder
			// from RefreshSelect gives -1, which shows "?". A positive value is the rank, and
			// anything else shows the not-ranked text.
			selfRankDic.TryGetValue(sortType, out val);
			if (val == -1)
			{
				txt_my.text = "?";
			}else if(val > 0)
			{
				txt_my.text = val.ToString();
			}
			else
			{
				txt_my.text = "未入榜";
			}
		}
		void RefreshSelect(bool isResetPos)
		{
			// The first visit to a tab creates its empty list and a -1 rank placeholder.
			if(!dic.TryGetValue(sortType, out curLs))
			{
				curLs = new List<Data.CommonRankElem>();
				dic[sortType] = curLs;
				selfRankDic[sortType] = -1;
			}
			RefreshSelfRank();
			scrollView.SetListItemCount(curLs.Count, isResetPos);
			scrollView.RefreshAllShownItem();
			items.GetChild(0).GetComponent<Text>().text = "排名";
			items.GetChild(1).GetComponent<Text>().text = "名字";
			// Only the third header column depends on the tab.
			if (toggleManager.toggleSelect == (int)ItemElem.Index.Sort_Power)
			{
				items.GetChild(2).GetComponent<Text>().text = "战斗力";
			}
			else if (toggleManager.toggleSelect == (int)ItemElem.Index.Sort_KIllSoldier)
			{
				items.GetChild(2).GetComponent<Text>().text = "消灭敌军数";
			}
			else if (toggleManager.toggleSelect == (int)ItemElem.Index.Sort_Help2Troops)
			{
				items.GetChild(2).GetComponent<Text>().text = "等级";
			}
			else if (toggleManager.toggleSelect == (int)ItemElem.Index.Sort_Level)
			{
				items.GetChild(2).GetComponent<Text>().text = "等级";
			}
			// Clearing preTime lets the load below skip the throttle when the tab is switched.
			preTime = 0;
			if (curLs.Count < 1)
			{
				Load();
			}
		}
		void SelectOption(ItemElem elem)
		{
			toggleManager.toggleSelect = (int)elem.index;
			RefreshSelect(true);
		}

		private long preTime;
		public bool IsCanLoad()
		{
			// True once Game.gameTime has moved more than 2000 past the last Load; a preTime of 0
			// passes as soon as gameTime exceeds 2000.
			return (Game.gameTime - preTime > 2 * 1000);
		}
		public async void Load()
		{
			if(!IsCanLoad())
            {
				return;
            }
			// Stamped before the await, so drags made during the request are throttled.
			preTime = Game.gameTime;
			Debug.LogError("____ Load ____");
			// Passes the list and sort type that are current now, so a tab switch during the
			// request still fills the right list.
			await LoadInfo(curLs, (Data.SortType)toggleManager.toggleSelect);
		}
		public async Task LoadInfo(List<Data.CommonRankElem> ls, Data.SortType sortType)
		{
			Data.C2S_GetRankInfoRequest request = new Data.C2S_GetRankInfoRequest();
			request.Stype = sortType;
			// Asks for the ten ranks after those already loaded; with 20 rows loaded, the request
			// covers 21 to 30.
			request.StartIndex = ls.Count + 1;
			request.EndIndex = ls.Count + 10;
			var response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as Data.S2C_GetRankInfoResponse;
			// The reply is ignored if the panel stopped showing while it was in flight.
			if (this.State != FrameState.Show)
			{
				return;
            }
			if (response != null && response.ErrorCode == 0)
			{
				// If the list length changed after the request was built, for example because
				// another page was appended or Close emptied it, this page would land at the wrong
				// ranks, so it is dropped.
				if (ls.Count != request.StartIndex - 1)
				{
					return;
				}
				ls.AddRange(response.Infos);
				selfRankDic[sortType] = response.SelfRank;
				RefreshSelfRank();
				// The scroll view is resized only if the user is still on this tab.
				if (toggleManager.toggleSelect == (int)sortType)
				{
					scrollView.SetListItemCount(ls.Count, false);
					scrollView.RefreshAllShownItem();
				}
			}
		}


		LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
		{
			// Returns null for any index outside the loaded rows.
			if (index < 0 || index >= curLs.Count)
			{
				return null;
			}

			//index是从0开始，数据是从1开始的
			var elemInfo = curLs[index];
			// 给一个窗口创建一个Item,SortElem为Item的预设名称  
			LoopListViewItem2 item = listView.NewListViewItem("SortElem");
			//显示Item对应索引的数据，并且跟Item所绑定 
			SortElem itemScript = null;
			// 判断是否是第一次创建该窗口 ，新建的窗口UserObjectData为null
			if (item.UserObjectData == null)
			{               
				itemScript = new SortElem();
				item.UserObjectData = itemScript;
				itemScript.Init(item.gameObject, null, 0);
			}
			else
			{
				itemScript = item.UserObjectData as SortElem;
			}
			// The displayed rank is the zero-based index plus one.
			itemScript.Refresh(elemInfo, index+1);
			return item;
		}

		void OnDraging()
		{			
			if (!IsCanLoad())
			{
				return;
			}
			if(scrollView.ShownItemCount == 0)
            {
				return;
            }
			// Looks for the last loaded row among the visible items; null means it is not on
			// screen yet.
			var item=scrollView.GetShownItemByItemIndex(curLs.Count - 1);
			if (item == null)
			{
				return;
			}
			var itemPos = scrollView.GetItemCornerPosInViewPort(item, ItemCornerEnum.LeftBottom);
			// Loads once the last row's bottom-left corner y reaches -ViewPortSize or higher. For
			// example, with a 600 viewport, a corner at -580 gives 20 and triggers a load.
			if (itemPos.y + scrollView.ViewPortSize >= 0)
			{
				Debug.LogError($"触发底部加载: y : {itemPos.y} scrollView.ViewPortSize:{scrollView.ViewPortSize}");
				Load();
			}
		}

	}
}
