/*
 * Item cell that shows the icon and name from the ItemConfig entry for a config id, together with
 * a count. Refresh stores the config id in index, so the cell's index identifies the item type
 * rather than a position.
 */
using Data;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GoodsElem : ItemElem, IReferenceCollector
    {
        public Image sp_icon;
        public Text txt_num;
        public Text txt_name;
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            
            this.sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            this.txt_num = Rc.Get<GameObject>("txt_num").GetComponent<Text>();
            this.txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
        }

        public void ClearData()
        {
            this.sp_icon = null;
            this.txt_num = null;
            this.txt_name = null;
        }
        /// <summary>
        /// The config is looked up by cid. For example, Refresh(1001, 5) shows the icon and name of
        /// item 1001 and the text "5".
        /// </summary>
        public void Refresh(int cid, int count)
        {
            this.index = cid;
            Config.ItemConfig item = Config.ConfigManager.Instance.Get<Config.ItemConfig>(cid);
            this.sp_icon.sprite = Helper.GetIcon(item);
            this.txt_name.text = Helper.GetItemName(item);
            this.txt_num.text = count.ToString();
        }
    }
}
