/*
 * List cell for one guild, showing its name, member count against the cap for its level, the Fr
 * value, HzName and entry minimums. Clicking the cell passes the cell itself to ac1, so the owner
 * can read its index, which holds the guild id. The detail button opens GuildSimplePanel with the
 * info last given to Refresh. SetSelect and CancleSelect toggle the check mark only when its state
 * has to change.
 */
using Hotfix.Config;
using Data;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GuildElem : ItemElem, IReferenceCollector
    {
        public Image sp_icon;
        public Text txt_guild;
        public Text txt_hz;
        public Text txt_num;
        public Text txt_fr;
        public Text txt_minWar;
        public Text txt_minCastleLv;
        public Button btn_detail;
        public GameObject check;
        public Button btn_click;

        /// <summary>
        /// Guild data from the last Refresh. The detail button passes it on, and it stays null
        /// until Refresh has run.
        /// </summary>
        private GuildInfo_DBComponent info;

        /// <summary>
        /// Called with this cell on click. If it is unset, the click does nothing.
        /// </summary>
        public Action<ItemElem> ac1;
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_guild = Rc.Get<GameObject>("txt_guild").GetComponent<Text>();
            txt_hz = Rc.Get<GameObject>("txt_hz").GetComponent<Text>();
            txt_num = Rc.Get<GameObject>("txt_num").GetComponent<Text>();
            txt_fr = Rc.Get<GameObject>("txt_fr").GetComponent<Text>();
            txt_minWar = Rc.Get<GameObject>("txt_minWar").GetComponent<Text>();
            txt_minCastleLv = Rc.Get<GameObject>("txt_minCastleLv").GetComponent<Text>();
            btn_detail = Rc.Get<GameObject>("btn_detail").GetComponent<Button>();
            check = Rc.Get<GameObject>("check");
            btn_click = Rc.Get<GameObject>("btn_click").GetComponent<Button>();
        }

        public void ClearData()
        {
            sp_icon = null;
            txt_guild = null;
            txt_hz = null;
            txt_num = null;
            txt_fr = null;
            txt_minWar = null;
            txt_minCastleLv = null;
            if(btn_detail != null)
            {
                this.btn_detail.onClick.RemoveAllListeners();
            }
            this.btn_detail = null;
            check = null;
            if(btn_click != null)
            {
                this.btn_click.onClick.RemoveAllListeners();
            }
            this.btn_click = null;
        }

        /// <summary>
        /// Both buttons must be assigned by InitData before base.Init returns. The detail listener
        /// reads info when clicked, so it always shows the guild currently in the cell, even after
        /// the cell is reused.
        /// </summary>
        public override void Init(GameObject obj, object itemPool = null, long index = 0L)
        {
            base.Init(obj, itemPool, index);
            btn_click.onClick.AddListener(() => {
                if(ac1!=null)
                    ac1(this);
            });
            btn_detail.onClick.AddListener(() => {
                UIManager.Instance.Show(FrameType.GuildSimplePanel, new object[] { info });
            });
        }

        /// <summary>
        /// The member cap comes from the GuildLvConfig entry for info.Lv. A level-3 guild with 12
        /// members and a configured memberCount of 30 shows "12/30". The selection flag is applied
        /// on every call, so a reused cell never keeps an old check mark.
        /// </summary>
        public void Refresh(GuildInfo_DBComponent info, bool isSelect)
        {
            this.info = info;
            this.index = info.GuildId;
            this.txt_guild.text = info.Name;
            GuildLvConfig cof = ConfigManager.Instance.Get<GuildLvConfig>(info.Lv);
            this.txt_num.text = string.Format("{0}/{1}", info.Num, cof.memberCount);
            this.txt_fr.text = info.Fr.ToString();
            this.txt_hz.text = info.HzName;
            this.txt_minCastleLv.text = info.MinLv.ToString();
            this.txt_minWar.text = info.MinWar.ToString();
            if (isSelect)
                this.SetSelect();
            else
                this.CancleSelect();
        }

        public override void SetSelect()
        {
            if (check.activeSelf)
                return;
            check.SetActive(true);
        }

        public override void CancleSelect()
        {
            if (!check.activeSelf)
                return;
            check.SetActive(false);
        }


    }
}
