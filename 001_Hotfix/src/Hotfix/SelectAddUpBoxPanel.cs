/*
 * Uses a consumable that offers a choice. The player picks a count with a stepper and one option
 * from a list built from the config's param1, and OK sends a use-item request carrying both. Show
 * stores the item id and calls Refresh, which closes the panel when the item or its choice data is
 * missing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using SuperScrollView;

namespace Hotfix
{
    [AssetReferenceAttribute(@"Assets/res/Prefab/UI/BagPanel/SelectAddUpBoxPanel.prefab")]
    public class SelectAddUpBoxPanel : Frame,IReferenceCollector
    {
		public Button btn_close;
		public Transform Content;
		public GameObject gunDongElem;
		public Text txt_count;
		public Button btn_ok;
		public ReferenceCollector Rc { get ; set ; }
		public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
			btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
			Content = Rc.Get<GameObject>("Content").transform;
			gunDongElem = Rc.Get<GameObject>("gunDongElem");
			txt_count = Rc.Get<GameObject>("txt_count").GetComponent<Text>();
			btn_ok = Rc.Get<GameObject>("btn_ok").GetComponent<Button>();
        }

		public void ClearData()
        {
            btn_close?.onClick.RemoveAllListeners();btn_close = null;
			Content = null;
			gunDongElem = null;
			txt_count = null;
			btn_ok?.onClick.RemoveAllListeners();btn_ok = null;
        }
		AddUpElemManager elemManager;
        public override void Init()
        {
			base.Init();
			elemManager = new AddUpElemManager(Content);
			gun = new GunDongElem();
			gun.Init(gunDongElem, null, 0);
			gun.change = RefreshCount;
			btn_close.onClick.AddListener(Close);
			btn_ok.onClick.AddListener(OnclickOk);
		}
		int itemid;
        public override void Show(object[] arg)
        {
            base.Show(arg);
			itemid = (int)arg[0];
			Refresh();
        }
		GunDongElem gun;
		void Refresh()
		{
			var item = SystemManager.Get<KnapsackSystem>().FindItem(itemid);
			var config = Hotfix.Config.ConfigManager.Instance.Get<Hotfix.Config.ConsumablesConfig>(itemid);
			// Closes instead of showing if the player holds none of the item, its config type is
			// not 2, or param1 is null.
			if (item == null || config.type != 2 || config.param1 == null)
			{
				Close();
				return;
			}
			// The stepper is set up with the number of the item the player holds.
			gun.Refresh(item.Count, 1, 1);
			RefreshCount();
			elemManager.ResetAll();
			for (int i = 0; i < config.param1.Count; i++)
			{
				AddUpElem elem = elemManager.Take();
				elem.Refresh(config.param1[i]);
				// The first option starts selected, so OK has a choice without the player touching
				// the list.
				elem.toggle.isOn = i == 0;
			}
			
		}
		void RefreshCount()
		{
			txt_count.text = gun.curCount.ToString();
		}
		private async void OnclickOk()
		{
			int val = 0;
			// The first element that is switched on wins, and its index becomes Param1.
			foreach (ItemElem item in elemManager.elems)
			{
				if (((AddUpElem)item).toggle.isOn)
				{
					val = (int)((AddUpElem)item).index;
					break;
				}
			}
			// If no option is on, or the index is 0 or below, nothing is sent and the panel stays
			// open.
			if (val <= 0)
			{
				return;
			}
			var request = new Data.C2G_UseItemRequest();
			request.ItemId = itemid;
			request.Count = gun.curCount;
			request.Param1 = val;
			await ClientNetwork.Instance.Call(request, SessionType.Gate);
			// Closes once the reply has been awaited, whatever the response.
			this.Close();
		}
	}
}
