/*
 * Shows one guild member row. InitData fetches the icon, frame and text widgets from the
 * ReferenceCollector, Refresh fills them from a member record with the index set to the member id,
 * and ClearData drops the references.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class MemberElem : ItemElem, IReferenceCollector
    {
        public Image sp_icon;
        public Image sp_frame;
        public Text txt_name;
        public Text txt_war;
        public Text txt_state;
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.sp_icon = this.Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            this.sp_frame = this.Rc.Get<GameObject>("sp_frame").GetComponent<Image>();
            this.txt_name = this.Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            this.txt_war = this.Rc.Get<GameObject>("txt_war").GetComponent<Text>();
            this.txt_state = this.Rc.Get<GameObject>("txt_state").GetComponent<Text>();
        }

        public void ClearData()
        {
            this.sp_icon = null;
            this.sp_frame = null;
            this.txt_name = null;
            this.txt_war = null;
            this.txt_state = null;
        }

        public void Refresh(Data.GuildMember_DBComponent member)
        {
            index = member.MemberId;
            sp_icon.sprite = Helper.GetPlayerIcon(member.Icon);
            txt_name.text = member.Name;
            // Any positive OfflineTime shows the offline label "离线". Zero or a negative value
            // shows the online label "在线".
            txt_state.text = member.OfflineTime>0?"离线":"在线";
            txt_war.text = member.War.ToString();
        }


    }
}
