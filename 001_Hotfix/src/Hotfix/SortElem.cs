/*
 * A ranking list row. InitData binds its button, icon and four text fields by name, and ClearData
 * strips the click listeners and drops the references. Refresh fills the row from a CommonRankElem
 * together with a rank number. The rank is passed separately from the element, so the caller
 * decides what position the row shows.
 */
using UnityEngine.UI;
using Hotfix.Config;
using UnityEngine;

namespace Hotfix
{
    public class SortElem : ItemElem, IReferenceCollector
    {
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_click = Rc.Get<GameObject>("btn_click").GetComponent<Button>();
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            txt_unit = Rc.Get<GameObject>("txt_unit").GetComponent<Text>();
            txt_val = Rc.Get<GameObject>("txt_val").GetComponent<Text>();
            txt_sort = Rc.Get<GameObject>("txt_sort").GetComponent<Text>();
        }
        public void ClearData()
        {
            if (btn_click!=null)
            {
                btn_click.onClick.RemoveAllListeners();
            }
            btn_click = null;
            sp_icon = null;
            txt_name = null;
            txt_unit = null;
            txt_val = null;
            txt_sort = null;
        }
        public Button btn_click;
        public Image sp_icon;
        public Text txt_name;
        public Text txt_unit;
        public Text txt_val;
        public Text txt_sort;

        /// <summary>
        /// The unit text is cleared on every refresh, the rank shows as its plain number (rank 3
        /// shows as "3"), and the icon is resolved from the element's IconId through Helper.
        /// </summary>
        public void Refresh(Data.CommonRankElem elem, int rank)
        {
            txt_name.text = elem.Name;
            txt_sort.text = rank.ToString();
            txt_unit.text = "";
            txt_val.text = elem.Val.ToString();
            sp_icon.sprite = Helper.GetPlayerIcon(elem.IconId);
        }


    }
}
