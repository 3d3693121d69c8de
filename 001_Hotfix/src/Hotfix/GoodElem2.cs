/*
 * A list entry for one shop good. InitData binds the icon and the price and count texts; Refresh
 * copies a Goods record's icon from Cid, its Price and its Count into them. InitData must run
 * before Refresh, or the fields are still null.
 */
using Data;
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GoodElem2 : ItemElem, IReferenceCollector
    {
        #region IReferenceCollector
        public ReferenceCollector Rc { get; set; }

        public Image sp_icon;
        public Text txt_gold;
        public Text txt_num;

        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_gold = Rc.Get<GameObject>("txt_gold").GetComponent<Text>();
            txt_num = Rc.Get<GameObject>("txt_num").GetComponent<Text>();
        }

        /// <summary>
        /// Nothing in this element attaches listeners, so releasing it only means dropping the
        /// three references.
        /// </summary>
        public void ClearData()
        {
            sp_icon = null;
            txt_gold = null;
            txt_num = null;
        }

        #endregion

        #region public API
        public void Refresh(Goods goods)
        {
            sp_icon.sprite = Helper.GetIcon(goods.Cid);
            this.txt_gold.text = goods.Price.ToString();
            this.txt_num.text = goods.Count.ToString();
        }
        #endregion
    }
}
