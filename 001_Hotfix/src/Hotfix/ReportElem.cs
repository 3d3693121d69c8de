/*
 * Renders one report row: a type line, a description, a time, and a checkbox shown only in manage
 * mode. Whether the checkbox container is active decides what a click does. In manage mode a click
 * flips the report's selection; otherwise it opens the battle report detail panel for the report
 * id. Selection is stored on the Data.ReportInfo itself, so it follows the report when rows are
 * reused, and Refresh restores the check mark from it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
	[AssetReferenceAttribute("Assets/res/Prefab/UI/ReportPanel/ReportElem.prefab")]
	public class ReportElem: ItemElem,IReferenceCollector
	{
        public ReferenceCollector Rc { get; set; }
        public Button btn_click;
		public GameObject Checkmark;
		public Image sp_icon;
		public Text txt_type;
		public Text txt_des;
		public Text txt_time;
        /// <summary>
        /// Holds the report last passed to Refresh; the click handler reads it, so Refresh must run
        /// before any click.
        /// </summary>
        private Data.ReportInfo info;
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_click = Rc.Get<GameObject>("btn_click").GetComponent<Button>();
            Checkmark = Rc.Get<GameObject>("Checkmark");
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_type = Rc.Get<GameObject>("txt_type").GetComponent<Text>();
            txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
            txt_time = Rc.Get<GameObject>("txt_time").GetComponent<Text>();
        }

        public void ClearData()
        {
            
        }
        public override void Init(GameObject obj, object itemPool = null, long index = 0)
        {
            base.Init(obj, itemPool, index);
            this.btn_click.onClick.AddListener(() => {
                // The checkbox container's active state, set by Refresh, serves as the manage-mode
                // flag.
                if(Checkmark.transform.parent.gameObject.activeSelf)
                {
                    if(info.isSelect)
                    {
                        CancleSelect();
                    }
                    else
                    {
                        SetSelect();
                    }
                }
                else
                {
                    Hotfix.UIManager.Instance.Show(Hotfix.FrameType.BattleReportDetailPanel, new object[] { info.Id });
                }
            });
		}

		public void Refresh(Data.ReportInfo info,bool isManager)
		{
			this.info = info;
			// The element's index holds the report id.
			this.index = info.Id;
            // Manage mode shows the container and syncs the check mark with info.isSelect;
            // otherwise the container is hidden. The active checks skip redundant SetActive calls.
            if (isManager)
            {
                if(!Checkmark.transform.parent.gameObject.activeSelf)
                {
                    Checkmark.transform.parent.gameObject.SetActive(true);
                }
                if(info.isSelect)
                {
                    SetSelect();
                }
                else
                {
                    CancleSelect();
                }
            }
            else
            {
                if (Checkmark.transform.parent.gameObject.activeSelf)
                {
                    Checkmark.transform.parent.gameObject.SetActive(false);
                }
            }
			if (info.ReportType == Data.ReportType.Battle)
			{
				// The texts are written from the player's side: the player's own camp against the
				// main member of the opposing camp.
				var selfCamp = Helper.GetSelfCamp(info);//我方
				var otherCamp = Helper.GetMainMember(Helper.GetOtherCamp(info, selfCamp));//主要敌方
				if (info.BattleType == Data.BattleType.GongCheng)
				{
					// Camp 1 gets the siege wording with the result; any other camp gets the
					// city-defence wording.
					if (selfCamp.Camp == 1)
					{
						txt_type.text = "攻城" + Helper.GetBattleResultToString(info, selfCamp);
						txt_des.text = "攻击" + otherCamp.Name + " " + Helper.GetBattleResultToString(info, selfCamp);
					}
					else
					{
						txt_type.text = "防御城池" + Helper.GetBattleResultToString(info, selfCamp);
						txt_des.text = otherCamp.Name + "攻击我的城池";
					}
				}
				else if (info.BattleType == Data.BattleType.PaoShang)
				{
					// In this battle type only camp 2 gets text; other camps are blanked, so a
					// reused row shows no stale text.
					if (selfCamp.Camp == 2)
					{
						txt_type.text = "与劫匪作战" + Helper.GetBattleResultToString(info, selfCamp);
						txt_des.text = Helper.GetName(otherCamp) + "攻击了我";
					}
					else
					{
						txt_type.text = string.Empty;
						txt_des.text = string.Empty;
					}
				}
				else
				{
					// For every other battle type, camp 1 gets the wording for attacking a
					// stronghold, and other camps get the wording for a stronghold under attack.
					if (selfCamp.Camp == 1)
					{
						txt_type.text = "攻击据点" + Helper.GetBattleResultToString(info, selfCamp);
						txt_des.text = "我攻击了" + Helper.GetName(otherCamp);
					}
					else
					{
						txt_type.text = "我的据点被攻击";
						txt_des.text = Helper.GetName(otherCamp) + "攻击了我";
					}
				}
				txt_time.text = TimeHelper.DateToString(info.Time);
            }
            else
            {
				// Non-battle reports get a generic label and no description.
				txt_type.text = "其它报告";
				txt_des.text = string.Empty;
				txt_time.text = TimeHelper.DateToString(info.Time);
			}
		}
        public override void CancleSelect()
        {
            // Updates the report's flag as well as the check mark, so the state survives row
            // reuse.
            info.isSelect = false;
            if (Checkmark.activeSelf)
            {
                Checkmark.SetActive(false);
            }
        }
        public override void SetSelect()
        {
            info.isSelect = true;
            if (!Checkmark.activeSelf)
            {
                Checkmark.SetActive(true);
            }
        }
    }
}
