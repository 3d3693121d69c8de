/*
 * A toggle element that works in two modes: pooled under a CommonToggle2Manager, or standalone
 * with its own ToggleSwitchConfig and bool callback. In pooled mode, turning the toggle on goes
 * through OnClickToggle. If isCanSelect is true, it reports the tab to the manager's ac1 and
 * applies the selected style. If isCanSelect is false, it calls ac2 and asks the manager to
 * restore its recorded selection. Standalone mode wires OnClickToggle2, which applies the style
 * for either state and forwards the new value. The Refresh methods set index, which the manager
 * compares with toggleSelect, and the label for each kind of list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class CommonToggle2 : ItemElem, IReferenceCollector
    {
        private CommonToggle2Manager manager;
        /// <summary>
        /// Style config read by ToSelect and ToNormal; it is copied from the manager in pooled mode
        /// and passed in directly in standalone mode.
        /// </summary>
        private ToggleSwitchConfig cf;
        /// <summary>
        /// Standalone callback that receives the new isOn value; it stays null in pooled mode.
        /// </summary>
        private Action<bool> onselect;

        /// <summary>
        /// 按钮标题
        /// </summary>
        public Text txt_name;
        public Toggle toggle;
        public Text txt_des;
        public Image sp_icon;
        public Outline txt_outline;
        public Image sp_check;//选择框
        public Image sp_bg;

        /// <summary>
        /// 用于template中的复制
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="itemPool"></param>
        /// <param name="index"></param>
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            manager = (CommonToggle2Manager)itemPool;
            cf = manager.cf;
            // isOn is reset before the listener is attached, so the reset does not invoke the
            // manager's callbacks.
            toggle.isOn = false;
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

        /// <summary>
        /// 用于独立出来存储的预制体
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="cf"></param>
        /// <param name="isSelect"></param>
        /// <param name="onselect"></param>
        public void Init(GameObject obj, ToggleSwitchConfig cf, bool isSelect = true, Action<bool> onselect = null, long index = 0)
        {
            // No pool is passed, so manager stays null, and only OnClickToggle2 may be attached in
            // this mode.
            base.Init(obj, null, index);
            this.cf = cf;
            // isOn is assigned before any listener exists, so the initial state is not reported to
            // onselect.
            toggle.isOn = isSelect;
            this.onselect = onselect;
            if (onselect != null)
            {
                toggle.onValueChanged.AddListener(OnClickToggle2);
            }
            else
            {
                //没有回调说明不需要交互
                toggle.interactable = false;
            }

            //初始化状态
            if (cf != null)
            {
                if (cf.bg != null)
                {
                    sp_bg.sprite = cf.bg;
                }
                if (cf.check != null)
                {
                    sp_check.sprite = cf.check;
                }
            }

            // The initial style follows isSelect: true gives the selected style and false gives
            // the normal style.
            if (toggle.isOn)
            {
                ToSelect();
            }
            else
            {
                ToNormal();
            }
        }

        /// <summary>
        /// Read at every click, so it can be changed after Init. When it is false, turning this tab
        /// on is refused: ac2 runs and the manager restores its recorded selection.
        /// </summary>
        public bool isCanSelect = true;
        private void OnClickToggle(bool isVal)
        {
            if (isVal)
            {
                if (isCanSelect)
                {
                    if (manager.ac1 != null)
                    {
                        manager.ac1(this);
                    }
                    ToSelect();
                }
                else
                {
                    if (manager.ac2 != null)
                    {
                        manager.ac2(this);
                    }
                    // Unless toggleSelect equals this tab's index, RefreshToggle(false) turns this
                    // tab back off and the recorded tab back on.
                    manager.RefreshToggle(false);
                }
            }
            else
            {
                ToNormal();
            }
        }

        /// <summary>
        /// 当用于独立出来存储时，需要发者主动写入回调方法
        /// </summary>
        /// <param name="isVal"></param>
        private void OnClickToggle2(bool isVal)
        {
            if (isVal)
            {
                ToSelect();
            }
            else
            {
                ToNormal();
            }
            // onselect runs after the style has changed, for both true and false.
            if (onselect != null)
            {
                onselect(isVal);
            }
        }

        void ToSelect()
        {
            if (cf == null)
            {
                return;
            }
            txt_name.fontSize = cf.toFontSize;
            txt_name.color = cf.toColor;
            txt_outline.effectColor = cf.toOutlineColor;
            txt_outline.effectDistance = cf.toOutline_offset;
        }

        void ToNormal()
        {
            if (cf == null)
            {
                return;
            }
            txt_name.fontSize = cf.sourceFontSize;
            txt_name.color = cf.sourceColor;
            txt_outline.effectColor = cf.outlineColor;
            txt_outline.effectDistance = cf.outline_offset;
        }

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            // The toggle leaves the ToggleGroup first, so the group no longer holds the toggle of
            // a disposed element.
            toggle.group = null;
            base.Dispose();
        }

        #region 刷新数据

        public void RefreshActivityShop(Config.ActivityShopConfig shopConfig)
        {
            // The shop config Id is stored as index and also passed as the item id for the label.
            this.index = shopConfig.Id;
            txt_name.text = Helper.GetItemName(shopConfig.Id);
        }

        public void RefreshActivity(Data.ActivityInfo activity)
        {
            this.index = activity.Id;
            txt_name.text = activity.activityConfig.title;
        }

        /// <summary>
        /// Handles indices 91 to 94; any other value keeps the previous label.
        /// </summary>
        public void RefreshSort(int index)
        {
            this.index = index;
            if (index == 94)
            {
                txt_name.text = "君主等级";
            }
            else if (index == 93)
            {
                txt_name.text = "君主王城";
            }
            else if (index == 91)
            {
                txt_name.text = "君主战力";
            }
            else if (index == 92)
            {
                txt_name.text = $"消灭敌军数";
            }
        }

        /// <summary>
        /// 地图点击筛选
        /// </summary>
        /// <param name="index"></param>
        public void RefreshMap(int index)
        {
            // 1001 shows a label without an icon. Any other index shows the icon from
            // GetMapElemIcon, and the label is set only for 1002 and 1003.
            this.index = index;
            if (index == 1001)
            {
                txt_name.text = "全部";
                if (sp_icon.gameObject.activeSelf)
                {
                    sp_icon.gameObject.SetActive(false);
                }
            }
            else
            {
                if (index == 1002)
                {
                    txt_name.text = "我的城堡";
                }
                else if (index == 1003)
                {
                    txt_name.text = "跑商城市";
                }
                if (!sp_icon.gameObject.activeSelf)
                {
                    sp_icon.gameObject.SetActive(true);
                }
                sp_icon.sprite = Helper.GetMapElemIcon(index);
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="index"></param>
        public void RefreshGuildHelp(int index)
        {
            this.index = index;
            if (index == 1101)
            {
                txt_name.text = "我的求助";
            }
            else if (index == 1102)
            {
                txt_name.text = "他人求助";
            }
        }

        /// <summary>
        /// Sets only the description text; index and label stay unchanged.
        /// </summary>
        public void RefreshGuildHelpDes(string str)
        {
            txt_des.text = str;
        }

        /// <summary>
        /// 刷新邮件，标题
        /// </summary>
        /// <param name="index"></param>
        public void RefreshMail(int index)
        {
            this.index = index;
            if (index == 1201)
            {
                txt_name.text = "联盟";
            }
            else if (index == 1202)
            {
                txt_name.text = "系统";
            }
            else if (index == 1203)
            {
                txt_name.text = "活动";
            }
            else if (index == 1204)
            {
                txt_name.text = "资源收益";
            }
            else if (index == 1205)
            {
                txt_name.text = "战报";
            }
            // The mail icon is set for every index, including indices outside 1201 to 1205 whose
            // label stays unchanged.
            sp_icon.sprite = Helper.GetMailTypeIcon(index);
        }
        #endregion

        #region IReferenceCollector相关
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            this.toggle = Rc.Get<GameObject>("toggle").GetComponent<Toggle>();
            this.txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
            this.sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            this.txt_outline = Rc.Get<GameObject>("txt_outline").GetComponent<Outline>();
            this.sp_check = Rc.Get<GameObject>("sp_check").GetComponent<Image>();
            this.sp_bg = Rc.Get<GameObject>("sp_bg").GetComponent<Image>();
        }

        public void ClearData()
        {
            this.txt_name = null;
            if (this.toggle != null)
            {
                this.toggle.onValueChanged.RemoveAllListeners();
            }
            this.toggle = null;
            this.txt_des = null;
            this.sp_icon = null;
            this.txt_outline = null;
            this.sp_check = null;
            this.sp_bg = null;
        }
        #endregion
    }
}
