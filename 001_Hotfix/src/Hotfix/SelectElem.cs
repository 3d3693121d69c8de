/*
 * One selectable entry in a module selection list. Init reads its index as a SelectModuleType,
 * loads a shared background sprite and a name sprite for that type, and joins the toggle to the
 * parent's ToggleGroup. Switching the toggle on reports this element, through ac1, to the
 * ModuleSelectPanel passed as itemPool. SetSelect and CancleSelect only set the toggle, so
 * selecting from code goes through the same listener as a click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Hotfix
{
    [AssetReferenceAttribute(@"Assets/res/Prefab/UI/ModulePanel/SelectElem.prefab")]
    public class SelectElem : ItemElem, IReferenceCollector
    {
		public Image sp_icon;
		public Image sp_name;
		public Toggle toggle;
		public ReferenceCollector Rc { get ; set ; }
		public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
			sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
			sp_name = Rc.Get<GameObject>("sp_name").GetComponent<Image>();
			toggle = Rc.Get<GameObject>("toggle").GetComponent<Toggle>();
        }

		public void ClearData()
        {
            sp_icon = null;
			sp_name = null;
			toggle?.onValueChanged.RemoveAllListeners();toggle = null;
        }

        /// <summary>
        /// Values follow declaration order from 0 and match the index passed to Init; an index
        /// outside 0 to 6 matches no case and leaves the sprites unchanged.
        /// </summary>
        public enum SelectModuleType
		{
			TradeContract,
			CityInvest,
			Arrest,
			RecruitTalents,
			GoodsDeal,
			TradeInfo,
			TradeEntrust,
		}
		public override void Init(GameObject obj, object itemPool, long index = 0)
		{
			base.Init(obj, itemPool, index);
			switch ((SelectModuleType)index)
			{
				case SelectModuleType.TradeContract:
					sp_icon.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/hero_bingzhongjitanbeijing_02");
					sp_name.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/Text_chengzhufu_quyuo");
					break;
				case SelectModuleType.CityInvest:
					sp_icon.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/hero_bingzhongjitanbeijing_02");
					sp_name.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/Text_chengzhufu_touzi");
					break;
				case SelectModuleType.Arrest:
					sp_icon.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/hero_bingzhongjitanbeijing_02");
					sp_name.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/Text_chengzhufu_tongjiling");
					break;
				case SelectModuleType.RecruitTalents:
					sp_icon.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/hero_bingzhongjitanbeijing_02");
					sp_name.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/Text_chengzhufu_zhaoxianbang");
					break;
				case SelectModuleType.GoodsDeal:
					sp_icon.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/hero_bingzhongjitanbeijing_02");
					sp_name.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/Text_jiaoyi_1");
					break;
				case SelectModuleType.TradeInfo:
					sp_icon.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/hero_bingzhongjitanbeijing_02");
					sp_name.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/Text_jiaoyi_2");
					break;
				case SelectModuleType.TradeEntrust:
					sp_icon.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/hero_bingzhongjitanbeijing_02");
					sp_name.sprite = BundleManager.Instance.LoadAsset<Sprite>("UI/ModuleSign_ab/Text_jiaoyi_3");
					break;
			}
			// Reset before the listener is added, so Init itself never triggers OnClickSelect.
			toggle.isOn = false;
			// Takes the group from the parent object; if the parent has a ToggleGroup, entries
			// that share the parent become mutually exclusive.
			toggle.group = obj.transform.parent.GetComponent<ToggleGroup>();
			toggle.onValueChanged.AddListener(OnClickSelect);
		}

		private void OnClickSelect(bool val)
		{
			// Only switching on is reported; switching off, including when the group turns this
			// off for another entry, does nothing.
			if(val)
			{
				// The click is ignored if itemPool is not a ModuleSelectPanel or its ac1 is null.
				ModuleSelectPanel modulePanel = itemPool as ModuleSelectPanel;
				if(modulePanel != null && modulePanel.ac1 != null)
				{
					modulePanel.ac1(this);
				}
			}
		}
		public override void SetSelect()
		{
			// Changing isOn raises onValueChanged, so this also reaches ac1 through OnClickSelect
			// when the toggle was off.
			toggle.isOn = true;
		}
		public override void CancleSelect()
		{
			toggle.isOn = false;
		}
	}

}
