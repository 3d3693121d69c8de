/*
 * Shows one box entry in a boxElemManager pool: Refresh stores the box's index and shows either
 * the opened or the closed icon with a value. A click passes the element itself to the pool's ac1
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class boxElem : ItemElem , 
        IReferenceCollector 
    {

    
        public Image sp_icon;
        public Text txt_val;
        public Button btn_click;

        /// <summary>
        /// The listener is attached only when a pool is given. ac1 is read at click time, so the
        /// callback can be assigned or changed after Init.
        /// </summary>
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            if (itemPool != null)
            {
                btn_click.onClick.AddListener(() =>
                {
                    if ((itemPool as boxElemManager).ac1 != null)
                    {
                        (itemPool as boxElemManager).ac1(this);
                    }
                });
            }
        }

        /// <summary>
        /// The stored index lets the ac1 callback tell which box was clicked. isOpen picks the
        /// opened-box icon instead of the normal icon.
        /// </summary>
        public void Refresh(int index, int boxId, int hy, bool isOpen)
        {
            this.index = index;
            sp_icon.sprite = isOpen? Helper.GetOpenBoxIcon(boxId): Helper.GetIcon( boxId);
            txt_val.text = hy.ToString();
        }
        

        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_val = Rc.Get<GameObject>("txt_val").GetComponent<Text>();
            btn_click = Rc.Get<GameObject>("btn_click").GetComponent<Button>();
        }

        /// <summary>
        /// The click listener is removed before the button reference is dropped.
        /// </summary>
        public void ClearData()
        {
            sp_icon = null;
            txt_val = null;
            if (btn_click != null)
            {
                btn_click.onClick.RemoveAllListeners();
            }
            btn_click = null;

        }


    }

}
