/*
 * Asks how many of an item to buy, showing the item, a count stepper and the running cost, and
 * passes the chosen item id and count to a callback supplied by the caller. Show reads its
 * settings from the argument array. The stepper's change event calls CountChange, which updates
 * the item view and the cost line. ClickOk closes the panel and then calls back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using SuperScrollView;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace Hotfix
{
	[AssetReferenceAttribute(@"Assets/res/Prefab/UI/BagPanel/QuickBuyPanel.prefab")]
	public class QuickBuyPanel : Frame ,IReferenceCollector
	{
		public Button btn_close;
		public Button btn_ok;
		public Text txt_des;
		public Text txt_title;
		public GameObject gun;
		public GameObject item;
		public Text txt_min;
		public Text txt_max;
		public Text txt_total;
		public ReferenceCollector Rc { get ; set ; }
		public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
			btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
			btn_ok = Rc.Get<GameObject>("btn_ok").GetComponent<Button>();
			txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
			txt_title = Rc.Get<GameObject>("txt_title").GetComponent<Text>();
			gun = Rc.Get<GameObject>("gun");
			item = Rc.Get<GameObject>("item");
			txt_min = Rc.Get<GameObject>("txt_min").GetComponent<Text>();
			txt_max = Rc.Get<GameObject>("txt_max").GetComponent<Text>();
			txt_total = Rc.Get<GameObject>("txt_total").GetComponent<Text>();
        }

		public void ClearData()
        {
            btn_close?.onClick.RemoveAllListeners();btn_close = null;
			btn_ok?.onClick.RemoveAllListeners();btn_ok = null;
			txt_des = null;
			txt_title = null;
			gun = null;
			item = null;
			txt_min = null;
			txt_max = null;
			txt_total = null;
        }
        public override void Init()
        {
			base.Init();
			btn_close.onClick.AddListener(Close);
			btn_ok.onClick.AddListener(ClickOk);
			itemElem = new CommonItemElem();
			itemElem.Init(item, null, 0);
			gundElem = new GunDongElem();
			gundElem.Init(gun, null, 0);
			gundElem.change = CountChange;
			// A format string that CountChange fills with the total cost as {0} and the currency
			// name as {1}.
			des = Helper.GetStringByKey("cost_des");
		}
		int itemId;
		System.Action<FuncParam> ok_callback;
		int maxCount;
		int price;
		int costType;
		string des;
		CommonItemElem itemElem;
		GunDongElem gundElem;
		public override void Close()
		{
			base.Close();
			if(ok_callback != null)
            {
				ok_callback = null;
            }
		}

		public override void Show(object[] arg)
        {
			base.Show(arg);
			// Unboxing needs the exact type, so the arguments must be, in order: item id int, cost
			// value long, max count int, unit price int, cost item type int, title string, and
			// callback Action<FuncParam>.
			itemId = (int)arg[0];
			var costVal = (long)arg[1];
			maxCount = (int)arg[2];
			price = (int)arg[3];
			costType = (int)arg[4];
			var title = (string)arg[5];
			// A null or empty title falls back to the localized default title.
			txt_title.text = string.IsNullOrEmpty(title) ? Helper.GetStringByKey("quick_buy_title") : title;
			ok_callback = (System.Action<FuncParam>)arg[6];			
			txt_max.text = maxCount.ToString();
			txt_min.text = "1";
			txt_total.text = string.Format("{0} {1}",Helper.GetItemName(costType), costVal);
			gundElem.Refresh(maxCount, 1, 1);
			// Called directly so the texts match the starting count before the stepper changes.
			CountChange();
			
		}
		void CountChange()
		{
			itemElem.Refresh(itemId, gundElem.curCount, false, true);
			// The total is count times unit price; for example, 3 at a price of 50 shows 150.
			txt_des.text = string.Format(des, gundElem.curCount * price, Helper.GetItemName(costType));
		}
		void ClickOk()
		{
			// The callback, id and count are copied first because Close clears ok_callback.
			var action = ok_callback;
			int id = itemId;
			int count = gundElem.curCount;
			Close();
			action?.Invoke(new FuncParam(id, count));
		}
	}
}
