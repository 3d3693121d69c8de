/*
 * Holds the sign-in panel's two action buttons, scroll list, icon, three texts and gift-bag
 * button, each looked up by name from a ReferenceCollector in InitData. ClearData removes every
 * click listener from the three buttons before dropping all references, so nothing stays bound to
 * the panel's objects after release. InitData has to run before any of these fields are used,
 * since they start out null.
 */
using UnityEngine.UI;
using SuperScrollView;
using UnityEngine;

namespace Hotfix
{
    public class SignInPanel : Frame,IReferenceCollector
    {
        public Button btn_qiandao;
        public Button btn_buqian;
        public LoopListView2 ScrollView;
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            // Each lookup expects the collector to hold a GameObject under that key with the
            // requested component on it.
            btn_qiandao = Rc.Get<GameObject>("btn_qiandao").GetComponent<Button>();
            btn_buqian = Rc.Get<GameObject>("btn_buqian").GetComponent<Button>();
            ScrollView = Rc.Get<GameObject>("ScrollView").GetComponent<LoopListView2>();
            img_icon = Rc.Get<GameObject>("img_icon").GetComponent<Image>();
            txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
            txt_hint = Rc.Get<GameObject>("txt_hint").GetComponent<Text>();
            btn_giftbag = Rc.Get<GameObject>("btn_giftbag").GetComponent<Button>();
        }
        public void ClearData()
        {
            // The null checks let ClearData run even if InitData never ran or ClearData was
            // already called.
            if (btn_qiandao!=null)
            {
                btn_qiandao.onClick.RemoveAllListeners();
            }
            btn_qiandao = null;
            if (btn_buqian!=null)
            {
                btn_buqian.onClick.RemoveAllListeners();
            }
            btn_buqian = null;
            ScrollView = null;
            img_icon = null;
            txt_des = null;
            txt_hint = null;
            if (btn_giftbag!=null)
            {
                btn_giftbag.onClick.RemoveAllListeners();
            }
            btn_giftbag = null;
        }
        public Image img_icon;
        public Text txt_des;
        public Text txt_hint;
        public Button btn_giftbag;
        
        
        
        




    }
}
