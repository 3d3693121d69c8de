/*
 * One tab in a toggle group. Refresh sets its label from a fixed table of indices, and its look
 * switches between a normal and a selected style taken from the manager's ToggleSwitchConfig. Init
 * joins the toggle to the ToggleGroup on the manager's parent, registers OnClickToggle and applies
 * the normal style. Turning the toggle on calls the manager's ac1 with this tab and then applies
 * the selected style; turning it off restores the normal style. Dispose detaches the toggle from
 * the group before the base cleanup runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class CommonToggle : ItemElem, IReferenceCollector
    {
        /// <summary>
        /// Owning pool; it supplies the parent, the style config and the ac1 callback.
        /// </summary>
        private CommonToggleManager manager;
        /// <summary>
        /// 按钮标题
        /// </summary>
        public Text txt_name;
        public Toggle toggle;
        public Image sp_check;//选择框
        public Image sp_bg;
        public Outline txt_outline;
        
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            // The direct cast requires itemPool to be a CommonToggleManager; a pool of any other
            // type throws InvalidCastException.
            manager = (CommonToggleManager) itemPool;
            // isOn is reset before the listener is attached, so the reset does not call ac1.
            toggle.isOn = false;
            // Toggles that share a ToggleGroup are exclusive, so turning one on turns the
            // previously selected one off, and that tab gets OnClickToggle(false).
            toggle.group = manager.parent.GetComponent<ToggleGroup>();
            toggle.onValueChanged.AddListener(OnClickToggle);
            //初始化状态
            if (manager.cf != null)
            {
                if (manager.cf.bg != null)
                {
                    sp_bg.sprite = manager.cf.bg;
                }
                if (manager.cf.check != null)
                {
                    sp_check.sprite = manager.cf.check;
                }
            }
            ToNormal();
        }

        private void OnClickToggle(bool isVal)
        {
            if (isVal)
            {
                // ac1 is invoked without a check, so this path needs a manager built with a
                // non-null ac1. ac1 runs before the selected style is applied.
                manager.ac1(this);
                ToSelect();
            }
            else
            {
                ToNormal();
            }
        }

        void ToSelect()
        {
            // Without a ToggleSwitchConfig on the parent, neither style is applied and the label
            // keeps its prefab look.
            if (manager.cf == null)
            {
                return;
            }
            txt_name.fontSize = manager.cf.toFontSize;
            txt_name.color = manager.cf.toColor;
            txt_outline.effectColor = manager.cf.toOutlineColor;
            txt_outline.effectDistance = manager.cf.toOutline_offset;
        }

        void ToNormal()
        {
            if (manager.cf == null)
            {
                return;
            }
            txt_name.fontSize = manager.cf.sourceFontSize;
            txt_name.color = manager.cf.sourceColor;
            txt_outline.effectColor = manager.cf.outlineColor;
            txt_outline.effectDistance = manager.cf.outline_offset;
        }

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            // Setting group to null unregisters the toggle from the ToggleGroup before the base
            // cleanup.
            toggle.group = null;
            base.Dispose();
        }

        /// <summary>
        /// Maps fixed indices to label text. For 81, 82 and 83, content is appended to a fixed
        /// prefix, so a null content adds nothing. Any index not listed leaves the previous label.
        /// index is also stored because the manager's RefreshToggle compares it with toggleSelect.
        /// </summary>
        public void Refresh(int index, string content = null)
        {
            this.index = index;
            if (index == 1)
            {
                txt_name.text = "商店";
            }
            else if (index == 2)
            {
                txt_name.text = "英雄";
            }
            else if (index == 3)
            {
                txt_name.text = "首页";
            }
            else if (index == 4)
            {
                txt_name.text = "天赋";
            }
            else if (index == 5)
            {
                txt_name.text = "竞技场";
            }
            else if (index == 11)
            {
                txt_name.text = "属性";
            }
            else if (index == 12)
            {
                txt_name.text = "升级";
            }
            else if (index == 13)
            {
                txt_name.text = "升星";
            }
            else if (index == 21)
            {
                txt_name.text = "战争";
            }
            else if (index == 22)
            {
                txt_name.text = "发展";
            }
            else if (index == 23)
            {
                txt_name.text = "辅助";
            }
            else if (index == 31)
            {
                txt_name.text = "内政";
            }
            else if (index == 32)
            {
                txt_name.text = "军事";
            }
            else if (index == 41)
            {
                txt_name.text = "城内部队";
            }
            else if (index == 42)
            {
                txt_name.text = "出征部队";
            }
            else if (index == 51)
            {
                txt_name.text = "木材";
            }
            else if (index == 52)
            {
                txt_name.text = "粮草";
            }
            else if (index == 53)
            {
                txt_name.text = "铁矿";
            }
            else if (index == 54)
            {
                txt_name.text = "宝石";
            }
            else if (index == 61)
            {
                txt_name.text = "全部";
            }
            else if (index == 62)
            {
                txt_name.text = "资源";
            }
            else if (index == 63)
            {
                txt_name.text = "增益";
            }
            else if (index == 64)
            {
                txt_name.text = "将魂";
            }
            else if (index == 65)
            {
                txt_name.text = "其它";
            }
            else if (index == 71)
            {
                txt_name.text = "物品";
            }
            else if (index == 72)
            {
                txt_name.text = "龙魂";
            }
            else if (index == 73)
            {
                txt_name.text = "商品";
            }
            else if (index == 74)
            {
                txt_name.text = "皮肤";
            }
            else if (index == 81)
            {
                txt_name.text = $"战争{content}";
            }
            else if (index == 82)
            {
                txt_name.text = $"发展{content}";
            }
            else if (index == 83)
            {
                txt_name.text = $"辅助{content}";
            }
            else if (index == 101)
            {
                txt_name.text = $"简述";
            }
            else if (index == 102)
            {
                txt_name.text = $"详情";
            }
        }

        #region IReferenceCollector相关
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            this.toggle = Rc.Get<GameObject>("toggle").GetComponent<Toggle>();
            this.sp_check = Rc.Get<GameObject>("sp_check").GetComponent<Image>();
            this.sp_bg = Rc.Get<GameObject>("sp_bg").GetComponent<Image>();
            this.txt_outline = Rc.Get<GameObject>("txt_outline").GetComponent<Outline>();
        }

        public void ClearData()
        {
            this.txt_name = null;
            if (this.toggle != null)
            {
                // Removing the listeners keeps a reused object from calling OnClickToggle on an
                // element whose fields have been cleared.
                this.toggle.onValueChanged.RemoveAllListeners();
            }
            this.toggle = null;
            this.sp_check = null;
            this.sp_bg = null;
            this.txt_outline = null;
        }
        #endregion
    }
}
