/*
 * Binds the gift bag panel's controls from its reference collector and releases them again: a
 * scroll view, seven category toggles, two plain GameObjects and a close button. The class
 * overrides no Frame methods and attaches no listeners itself. ClearData still strips listeners
 * from every control that has an event, so handlers added elsewhere are also removed. InitData
 * must run before any code reads these fields.
 */
using Hotfix;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GiftBagPanel : Frame, IReferenceCollector
    {
        #region IReferenceCollector
        public ReferenceCollector Rc { get; set; }

        public ScrollRect scrollView;
        public Toggle toggle_onlie;
        public Toggle toggle_level;
        public Toggle toggle_land;
        public Toggle toggle_qiandao;
        public Toggle toggle_VIP;
        public Toggle toggle_CDKey;
        public Toggle toggle_tuiguang;
        /// <summary>
        /// These are kept as plain GameObjects with no component lookup, so callers can only
        /// activate, hide or move them.
        /// </summary>
        public GameObject img_left;
        public GameObject img_rigth;
        public Button btn_close;
        /// <summary>
        /// Each control is found under a key equal to its field name. Renaming a field therefore
        /// also means renaming the matching collector entry.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            scrollView = Rc.Get<GameObject>("scrollView").GetComponent<ScrollRect>();
            toggle_onlie = Rc.Get<GameObject>("toggle_onlie").GetComponent<Toggle>();
            toggle_level = Rc.Get<GameObject>("toggle_level").GetComponent<Toggle>();
            toggle_land = Rc.Get<GameObject>("toggle_land").GetComponent<Toggle>();
            toggle_qiandao = Rc.Get<GameObject>("toggle_qiandao").GetComponent<Toggle>();
            toggle_VIP = Rc.Get<GameObject>("toggle_VIP").GetComponent<Toggle>();
            toggle_CDKey = Rc.Get<GameObject>("toggle_CDKey").GetComponent<Toggle>();
            toggle_tuiguang = Rc.Get<GameObject>("toggle_tuiguang").GetComponent<Toggle>();
            img_left = Rc.Get<GameObject>("img_left");
            img_rigth = Rc.Get<GameObject>("img_rigth");
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
        }

        /// <summary>
        /// For each control, listeners are removed before the reference is set to null. The null
        /// checks let ClearData run safely a second time or after a partly finished InitData.
        /// </summary>
        public void ClearData()
        {
            if (scrollView != null)
                scrollView.onValueChanged.RemoveAllListeners();

            scrollView = null;
            if (toggle_onlie != null)
                toggle_onlie.onValueChanged.RemoveAllListeners();

            toggle_onlie = null;
            if (toggle_level != null)
                toggle_level.onValueChanged.RemoveAllListeners();

            toggle_level = null;
            if (toggle_land != null)
                toggle_land.onValueChanged.RemoveAllListeners();

            toggle_land = null;
            if (toggle_qiandao != null)
                toggle_qiandao.onValueChanged.RemoveAllListeners();

            toggle_qiandao = null;
            if (toggle_VIP != null)
                toggle_VIP.onValueChanged.RemoveAllListeners();

            toggle_VIP = null;
            if (toggle_CDKey != null)
                toggle_CDKey.onValueChanged.RemoveAllListeners();

            toggle_CDKey = null;
            if (toggle_tuiguang != null)
                toggle_tuiguang.onValueChanged.RemoveAllListeners();

            toggle_tuiguang = null;
            img_left = null;
            img_rigth = null;
            if (btn_close != null)
                btn_close.onClick.RemoveAllListeners();

            btn_close = null;
        }
        #endregion
    }
}
