/*
 * Displays one item's icon, count and name, looked up by item id through Helper. InitData must
 * bind the three UI references by key before Refresh runs, and ClearData drops them.
 */
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
	public partial class BackItemElem : ItemElem, IReferenceCollector
	{
		public Image sp_icon;
		public Text txt_count;
		public Text txt_name;
        public void Refresh(int itemId, int count)
        {
            sp_icon.sprite = Helper.GetIcon(itemId);
            txt_count.text = count.ToString();
            txt_name.text = Helper.GetItemName(itemId);
        }

        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            this.txt_count = Rc.Get<GameObject>("txt_count").GetComponent<Text>();
            this.txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
        }

        /// <summary>
        /// Only nulls the references; the element's GameObject is left as it is.
        /// </summary>
        public void ClearData()
        {
            this.sp_icon = null;
            this.txt_count = null;
            this.txt_name = null;
        }
    }
}
