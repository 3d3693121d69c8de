/*
 * Holds the widgets of a panel with a title, description, cost image, slider, add and remove
 * buttons, count text, a chongzhi object and recharge, close and confirm buttons. InitData fills
 * every field by key from the ReferenceCollector it is given, and ClearData takes them down again,
 * removing listeners from the slider and buttons before dropping the references. Init and Show
 * only defer to the base Frame.
 */
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;
using Thread = System.Threading.Thread;

namespace Hotfix
{
    public class BuQianPanel : Frame, IReferenceCollector
    {
        public UnityEngine.UI.Text txt_title;
        public Text txt_des;
        public Image img_cost;
        public Slider Slider;
        public Button btn_add;
        public Button btn_del;
        public Text txt_num;
        public GameObject chongzhi;
        public Button btn_recharge;
        public Button btn_close;
        public Button btn_ok;


        public override void Init()
        {
            base.Init();

        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
        }

        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            // Each key must name an object in the collector; GetComponent returns null when that
            // object lacks the component, so a mismatched prefab shows up later as a null field
            // rather than failing here.
            txt_title = Rc.Get<GameObject>("txt_title").GetComponent<UnityEngine.UI.Text>();
            txt_des = Rc.Get<GameObject>("txt_des").GetComponent<UnityEngine.UI.Text>();
            img_cost = Rc.Get<GameObject>("img_cost").GetComponent<UnityEngine.UI.Image>();
            Slider = Rc.Get<GameObject>("Slider").GetComponent<UnityEngine.UI.Slider>();
            btn_add = Rc.Get<GameObject>("btn_add").GetComponent<UnityEngine.UI.Button>();
            btn_del = Rc.Get<GameObject>("btn_del").GetComponent<UnityEngine.UI.Button>();
            txt_num = Rc.Get<GameObject>("txt_num").GetComponent<UnityEngine.UI.Text>();
            // chongzhi is kept as the GameObject itself, with no component lookup.
            chongzhi = Rc.Get<GameObject>("chongzhi");
            btn_recharge = Rc.Get<GameObject>("btn_recharge").GetComponent<UnityEngine.UI.Button>();
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<UnityEngine.UI.Button>();
            btn_ok = Rc.Get<GameObject>("btn_ok").GetComponent<UnityEngine.UI.Button>();
        }

        public void ClearData()
        {
            txt_title = null;
            txt_des = null;
            img_cost = null;
            // Listeners are removed before the field is nulled, since afterwards nothing here can
            // reach them; the null checks let ClearData run before InitData or twice in a row.
            if (Slider != null)
            {
                Slider.onValueChanged.RemoveAllListeners();
            }
            Slider = null;
            if (btn_add != null)
            {
                btn_add.onClick.RemoveAllListeners();
            }
            btn_add = null;
            if (btn_del != null)
            {
                btn_del.onClick.RemoveAllListeners();
            }
            btn_del = null;
            txt_num = null;
            chongzhi = null;
            if (btn_recharge != null)
            {
                btn_recharge.onClick.RemoveAllListeners();
            }
            btn_recharge = null;
            if (btn_close != null)
            {
                btn_close.onClick.RemoveAllListeners();
            }
            btn_close = null;
            if (btn_ok != null)
            {
                btn_ok.onClick.RemoveAllListeners();
            }
            btn_ok = null;
        }
    }
}
