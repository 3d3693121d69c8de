/*
 * Holds the panel's UI references and binds each one from a ReferenceCollector by its key name.
 * InitData has to run before Init in ActivityShopPanel.cs, because Init adds listeners to these
 * fields. ClearData removes the listeners of the four buttons and the input field and then sets
 * every reference to null, so the fields stay empty until InitData runs again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using SuperScrollView;
using Data;

namespace Hotfix
{
	public partial class ActivityShopPanel : IReferenceCollector
	{
		public NewButton btn_return;
		public SuperScrollView.LoopListView2 ItemScrollView;
		public Transform itemToggleGroup;
		public Transform toggleGroup;
		public GameObject wupin;
		public GameObject selectItem;
		public Text txt_itemdes;
		public GameObject gundong;
		public InputField Input_count;
		public Text txt_total;
		public Button btn_use;
		public GameObject itemCtl;
		public Text txt_itemName;
		public Image framebg;
		public GameObject togglePrefab;
		public Text txt_res;
		public Text txt_price;
		public Text txt_limit;
		public Text txt_title;
		public Button btn_guildbuhuo;
		public Button btn_guildrecord;
		public GameObject guild;
		public ReferenceCollector Rc{ get; set;}
		/// <summary>
		/// Each key passed to Rc.Get is the same as the field it fills. Parts needing a component
		/// are read with GetComponent on the found object.
		/// </summary>
		public void InitData(ReferenceCollector rc)
		{
			Rc = rc;
			btn_return = Rc.Get<GameObject>("btn_return").GetComponent<NewButton>();
			ItemScrollView = Rc.Get<GameObject>("ItemScrollView").GetComponent<SuperScrollView.LoopListView2>();
			itemToggleGroup = Rc.Get<GameObject>("itemToggleGroup").transform;
			toggleGroup = Rc.Get<GameObject>("toggleGroup").transform;
			wupin = Rc.Get<GameObject>("wupin");
			selectItem = Rc.Get<GameObject>("selectItem");
			txt_itemdes = Rc.Get<GameObject>("txt_itemdes").GetComponent<Text>();
			gundong = Rc.Get<GameObject>("gundong");
			Input_count = Rc.Get<GameObject>("Input_count").GetComponent<InputField>();
			txt_total = Rc.Get<GameObject>("txt_total").GetComponent<Text>();
			btn_use = Rc.Get<GameObject>("btn_use").GetComponent<Button>();
			itemCtl = Rc.Get<GameObject>("itemCtl");
			txt_itemName = Rc.Get<GameObject>("txt_itemName").GetComponent<Text>();
			framebg = Rc.Get<GameObject>("framebg").GetComponent<Image>();
			togglePrefab = Rc.Get<GameObject>("togglePrefab");
			txt_res = Rc.Get<GameObject>("txt_res").GetComponent<Text>();
			txt_price = Rc.Get<GameObject>("txt_price").GetComponent<Text>();
			txt_limit = Rc.Get<GameObject>("txt_limit").GetComponent<Text>();
			txt_title = Rc.Get<GameObject>("txt_title").GetComponent<Text>();
			btn_guildbuhuo = Rc.Get<GameObject>("btn_guildbuhuo").GetComponent<Button>();
			btn_guildrecord = Rc.Get<GameObject>("btn_guildrecord").GetComponent<Button>();
			guild = Rc.Get<GameObject>("guild");
		}

		/// <summary>
		/// Only the components that Init hooked, namely the four buttons and Input_count, have
		/// their listeners removed. The other fields are simply nulled.
		/// </summary>
		public void ClearData()
		{
			if (btn_return != null)
			{
				btn_return.onClick.RemoveAllListeners();
			}
			btn_return = null;
			ItemScrollView = null;
			itemToggleGroup = null;
			toggleGroup = null;
			wupin = null;
			selectItem = null;
			txt_itemdes = null;
			gundong = null;
			if (Input_count != null)
			{
				Input_count.onValueChanged.RemoveAllListeners();
			}
			Input_count = null;
			txt_total = null;
			if (btn_use != null)
			{
				btn_use.onClick.RemoveAllListeners();
			}
			btn_use = null;
			itemCtl = null;
			txt_itemName = null;
			framebg = null;
			togglePrefab = null;
			txt_res = null;
			txt_price = null;
			txt_limit = null;
			txt_title = null;
			if (btn_guildbuhuo != null)
			{
				btn_guildbuhuo.onClick.RemoveAllListeners();
			}
			btn_guildbuhuo = null;
			if (btn_guildrecord != null)
			{
				btn_guildrecord.onClick.RemoveAllListeners();
			}
			btn_guildrecord = null;
			guild = null;
		}
	}
}
