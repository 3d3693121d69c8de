/*
 * A talent row. InitData binds the description, icon, name and a click button by name, and Refresh
 * fills them from a TalentConfig. A null config blanks the row and sets index to 0. Otherwise
 * index takes the config's Id, and the icon, name and description are looked up through Helper by
 * that same Id.
 */
using UnityEngine.UI;
using Data;
using Hotfix.Config;
using UnityEngine;

namespace Hotfix
{
    public class talent_layer_elem : ItemElem, IReferenceCollector
    {
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            btn_onclick = Rc.Get<GameObject>("btn_onclick").GetComponent<NewButton>();
        }
        public void ClearData()
        {
            txt_des = null;
            sp_icon = null;
            txt_name = null;
            if (btn_onclick!=null)
            {
                btn_onclick.onClick.RemoveAllListeners();
            }
            btn_onclick = null;
        }
        public Text txt_des;
        public Image sp_icon;
        public Text txt_name;
        public NewButton btn_onclick;
        public TalentConfig cf;

        /// <summary>
        /// Adds nothing to the base Init; here itemPool defaults to null, so the row can be
        /// initialised without a pool.
        /// </summary>
        public override void Init(GameObject obj, object itemPool = null, long index = 0)
        {
            base.Init(obj, itemPool, index);
        }

        public void Refresh(TalentConfig cf)
        {
            // Null clears every field, so a reused row shows nothing left over from its previous
            // talent.
            if (cf is null)
            {
                this.index = 0;
                sp_icon.sprite = null;
                txt_name.text = "";
                txt_des.text = "";
            }
            else
            {
                this.index = cf.Id;
                sp_icon.sprite = Helper.GetIcon(cf.Id);
                txt_name.text = Helper.GetItemName(cf.Id);
                txt_des.text = Helper.GetItemDes(cf.Id);
            }
        }
    }
}
