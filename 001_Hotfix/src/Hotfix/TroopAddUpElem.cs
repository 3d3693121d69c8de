/*
 * A list row for an item. InitData binds the icon, count, description and a use button, and Init
 * wires that button. Refresh fills the row from an ItemConfig id and a count and stores the id in
 * index. Pressing use passes the row to the ac1 callback of the TroopAddUpElemManager given as
 * itemPool, and index then identifies the chosen item to whoever handles that callback.
 */
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class TroopAddUpElem : ItemElem, IReferenceCollector
    {
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_count = Rc.Get<GameObject>("txt_count").GetComponent<Text>();
            txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
            btn_use = Rc.Get<GameObject>("btn_use").GetComponent<Button>();
        }
        public void ClearData()
        {
            sp_icon = null;
            txt_count = null;
            txt_des = null;
            if (btn_use!=null)
            {
                btn_use.onClick.RemoveAllListeners();
            }
            btn_use = null;
        }
        public Image sp_icon;
        public Text txt_count;
        public Text txt_des;
        public Button btn_use;


        /// <summary>
        /// InitData must have run before this, because btn_use is wired here.
        /// </summary>
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            btn_use.onClick.AddListener(OnclickUse);
        }

        public void Refresh(int cid,int count)
        {
            var cf = Hotfix.Config.ConfigManager.Instance.Get<ItemConfig>(cid);
            // index holds the config id, so the row carries its item id into the use callback.
            this.index = cid;
            if(cf is null)
            {
                UnityEngine.Debug.LogError(string.Format("不存在道具{0}", cid));
            }
            sp_icon.sprite = Helper.GetIcon(cf);
            txt_count.text = count.ToString();
            txt_des.text = Helper.GetItemDes(cid);
        }

        void OnclickUse()
        {
            // itemPool must be a TroopAddUpElemManager, or the cast throws; with no ac1 set, the
            // click does nothing.
            if (((TroopAddUpElemManager)itemPool).ac1 is null)
            {
                return;
            }

            ((TroopAddUpElemManager)itemPool).ac1(this);
        }
    }
}
