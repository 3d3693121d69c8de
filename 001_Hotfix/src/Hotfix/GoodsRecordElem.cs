/*
 * List cell for one goods trade record, showing its city, its time and a check mark. Refresh
 * stores the record id in index. A click on btn_click passes that id to the onselect callback,
 * which the owning panel sets and uses to change the selection.
 */
using Data;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GoodsRecordElem : ItemElem, IReferenceCollector
    {
        public GameObject check;
        public Text txt_city;
        public Text txt_time;
        public NewButton btn_click;
        /// <summary>
        /// Receives the record id when the cell is clicked. It is left unset unless the owner
        /// assigns it.
        /// </summary>
        public Action<long> onselect;
        
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            check = Rc.Get<GameObject>("check");
            txt_city = Rc.Get<GameObject>("txt_city").GetComponent<Text>();
            txt_time = Rc.Get<GameObject>("txt_time").GetComponent<Text>();
            btn_click = Rc.Get<GameObject>("btn_click").GetComponent<NewButton>();
           
        }
        public void ClearData()
        {
        }

        /// <summary>
        /// btn_click is used right after base.Init, so InitData must have assigned it by then.
        /// Running Init again on the same object would add a second listener.
        /// </summary>
        public override void Init(GameObject obj, object itemPool = null, long index = 0L)
        {
            base.Init(obj, itemPool, index);
            btn_click.onClick.AddListener(SetSelect);
        }

        /// <summary>
        /// index is set before anything else, so SetSelect always reports the record last drawn in
        /// this cell. SetActive is called only when the check state has to change.
        /// </summary>
        public void Refresh(GoodsDealRecord record, bool isCheck)
        {
            this.index = record.Id;
            this.txt_city.text = Helper.GetPaoShangCityName(record.CityId.ToString());
            this.txt_time.text = Helper.DateToString2(record.Time);
            if (isCheck)
            {
                if (!this.check.activeSelf)
                {
                    this.check.SetActive(true);
                }
            }
            else
            {
                if (this.check.activeSelf)
                {
                    this.check.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Here, selecting only reports the id to onselect. The check mark changes later, when the
        /// owner redraws the cell through Refresh.
        /// </summary>
        public override void SetSelect()
        {
            if (this.onselect != null)
            {
                this.onselect(this.index);
            }
        }
    }
}
