/*
 * Shows one selectable guild member row with rank, VIP, level, power, contribution and activity
 * values. A single button passes this element to the ac1 callback. Refresh fills every label and
 * sets the check mark on or off from the isSelect it is given. SetSelect and CancleSelect only
 * toggle the check object, and only when its state differs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Data;

namespace Hotfix
{
    public class MemberElem2 : ItemElem, IReferenceCollector
    {
        public Image sp_icon;
        public Text txt_jieji;
        public Text txt_vip;
        public Text txt_level;
        public Text txt_name;
        public Text txt_power;
        public Text txt_gx;
        public Text txt_huoyue;
        public Button btn_click;
        public GameObject check;
        public ReferenceCollector Rc { get; set; }

        /// <summary>
        /// Assigned from outside. The click handler reads it at click time, so it can be set after
        /// Init, and while it is null a click does nothing.
        /// </summary>
        public Action<ItemElem> ac1;
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.sp_icon = this.Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            this.txt_jieji = this.Rc.Get<GameObject>("txt_jieji").GetComponent<Text>();
            this.txt_vip = this.Rc.Get<GameObject>("txt_vip").GetComponent<Text>();
            this.txt_level = this.Rc.Get<GameObject>("txt_level").GetComponent<Text>();
            this.txt_name = this.Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            this.txt_power = this.Rc.Get<GameObject>("txt_power").GetComponent<Text>();
            this.txt_gx = this.Rc.Get<GameObject>("txt_gx").GetComponent<Text>();
            this.txt_huoyue = this.Rc.Get<GameObject>("txt_huoyue").GetComponent<Text>();
            this.btn_click = this.Rc.Get<GameObject>("btn_click").GetComponent<Button>();
            this.check = this.Rc.Get<GameObject>("check");
        }

        public void ClearData()
        {
            this.sp_icon = null;
            this.txt_jieji = null;
            this.txt_vip = null;
            this.txt_level = null;
            this.txt_name = null;
            this.txt_power = null;
            this.txt_gx = null;
            this.txt_huoyue = null;
            if(btn_click != null)
            {
                this.btn_click.onClick.RemoveAllListeners();
            }
            this.btn_click = null;
            this.check = null;
        }

        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            // Calling Init twice on one instance adds a second listener, which would invoke ac1
            // twice per click.
            this.btn_click.onClick.AddListener(() => 
            {
                if(ac1!=null)
                {
                    ac1(this);
                }
            });
        }

        public void Refresh(GuildMember_DBComponent member,bool isSelect)
        {
            // The member id becomes this row's index, so an index comparison matches this row to
            // that member.
            index = member.MemberId;
            sp_icon.sprite = Helper.GetPlayerIcon(member.Icon);
            txt_name.text = member.Name;
            txt_power.text = member.War.ToString();
            txt_jieji.text = Helper.GetGuildJobString(member.Job);
            txt_level.text = Helper.GetLvDes(member.CastleLv);
            txt_huoyue.text = member.Hy.ToString();
            // The VIP level is shown after a fixed "VIP " prefix, so a level of 3 reads "VIP 3".
            txt_vip.text = "VIP "+member.Vip.ToString();
            txt_gx.text = member.Gx.ToString();
            // The selection state is applied on every Refresh, so a reused row never keeps a check
            // mark from the member it showed before.
            if (isSelect)
            {
                SetSelect();
            }
            else
            {
                CancleSelect();
            }
        }

        public override void SetSelect()
        {
            if (check.activeSelf == true)
                return;
            check.SetActive(true);
        }

        public override void CancleSelect()
        {
            if (check.activeSelf == false)
                return;
            check.SetActive(false);
        }
    }
}
