/*
 * Displays one item slot: icon, name, count, a check mark and an optional corner number, all
 * filled from ItemConfig by Refresh. When the slot is created through a pool, Init routes its
 * button to the pool's ac1 callback with this element. InitData binds the widgets from the
 * ReferenceCollector, and ClearData removes the button listeners and drops the references.
 */
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Config;

namespace Hotfix
{
    public class CommonItemElem : ItemElem, IReferenceCollector
    {
        public Image sp_icon;
        public Text txt_name;
        public Text txt_count;
        public Image sp_chip;
        public Button btn_click;
        public Image sp_frame;
        public Image sp_bg;
        public Image check;
        public Text txt_num;//用于显示右上角数字

        public override void Init(GameObject obj, object itemPool = null, long index = 0)
        {
            base.Init(obj, itemPool, index);
            if (itemPool != null)
            {
                // The callback is read from the pool at click time, so an ac1 assigned after Init
                // still fires, and a null ac1 makes the click do nothing.
                btn_click.onClick.AddListener(() =>
                {
                    if ((itemPool as CommonItemElemManager).ac1 != null)
                    {
                        (itemPool as CommonItemElemManager).ac1(this);
                    }
                });
            }
        }

        public void Refresh(int cid, int val, bool isCheck = false, bool isShowName=true)
        {
            var config = ConfigManager.Instance.Get<ItemConfig>(cid);
            // index holds the item id here, not the slot position.
            this.index = cid;
            if (config == null)
            {
                Debug.LogError($"不存在道具{cid}");
            }
            sp_icon.sprite = Helper.GetIcon(config);
            // int.MaxValue marks an unlimited count and shows a fixed label instead of the number.
            txt_count.text = int.MaxValue == val ? "无限" : val.ToString();
            if (isShowName)
            {
                // activeSelf is checked before each SetActive in this class, so the active state
                // is written only when it actually changes.
                if (!txt_name.gameObject.activeSelf)
                {
                    txt_name.gameObject.SetActive(true);
                }
                txt_name.text = Helper.GetItemName(cid);
            }
            else
            {
                if (txt_name.gameObject.activeSelf)
                {
                    txt_name.gameObject.SetActive(false);
                }
            }
            if (isCheck)
            {
                SetSelect();
            }
            else
            {
                CancleSelect();
            }
            // The corner number is hidden whenever GetItemShowVal yields null or an empty string,
            // and shown otherwise.
            this.txt_num.text = Helper.GetItemShowVal(cid);
            if (string.IsNullOrEmpty(this.txt_num.text))
            {
                if (txt_num.gameObject.activeSelf)
                {
                    txt_num.gameObject.SetActive(false);
                }
            }
            else
            {
                if (!txt_num.gameObject.activeSelf)
                {
                    txt_num.gameObject.SetActive(true);
                }
            }
        }

        public override void SetSelect()
        {
            if (!check.gameObject.activeSelf)
            {
                check.gameObject.SetActive(true);
            }
        }

        public override void CancleSelect()
        {
            if (check.gameObject.activeSelf)
            {
                check.gameObject.SetActive(false);
            }
        }

        #region IReferenceCollector相关
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            this.txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            this.txt_count = Rc.Get<GameObject>("txt_count").GetComponent<Text>();
            this.sp_chip = Rc.Get<GameObject>("sp_chip").GetComponent<Image>();
            this.btn_click = Rc.Get<GameObject>("btn_click").GetComponent<Button>();
            this.sp_frame = Rc.Get<GameObject>("sp_frame").GetComponent<Image>();
            this.sp_bg = Rc.Get<GameObject>("sp_bg").GetComponent<Image>();
            this.check = Rc.Get<GameObject>("check").GetComponent<Image>();
            this.txt_num = Rc.Get<GameObject>("txt_num").GetComponent<Text>();
        }

        public void ClearData()
        {
            this.sp_icon = null;
            this.txt_name = null;
            this.txt_count = null;
            this.sp_chip = null;
            if (this.btn_click != null)
            {
                this.btn_click.onClick.RemoveAllListeners();
            }
            this.btn_click = null;
            this.sp_frame = null;
            this.sp_bg = null;
            this.check = null;
            this.txt_num = null;
        }
        #endregion
    }
}
