/*
 * Binds one row of the mail list. InitData pulls the row's widgets from its ReferenceCollector,
 * Init wires the row's button to ac1, and Refresh fills the title, send time, pending-action
 * marker and highlight from a Data.Mail. The owning list assigns ac1 and reads index, which
 * Refresh sets to the mail id, to learn which mail was clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class mailElem : ItemElem, IReferenceCollector
    {
        public GameObject check;
        public Image sp_icon;
        public Text txt_title;
        public Text txt_time;
        public GameObject tip;
        public Button btn_click;

        /// <summary>
        /// Click callback set by the owning panel; it receives this row so the handler can read its
        /// index.
        /// </summary>
        public Action<mailElem> ac1;

        //必须实现的
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            check = Rc.Get<GameObject>("check");
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_title = Rc.Get<GameObject>("txt_title").GetComponent<Text>();
            txt_time = Rc.Get<GameObject>("txt_time").GetComponent<Text>();
            tip = Rc.Get<GameObject>("tip");
            btn_click = Rc.Get<GameObject>("btn_click").GetComponent<Button>();
        }

        //必须实现的
        public void ClearData()
        {
            check = null;
            sp_icon = null;
            txt_title = null;
            txt_time = null;
            tip = null;
            // Removing listeners here stops a reused button from calling back into a released row.
            if (btn_click != null) { (btn_click).onClick.RemoveAllListeners(); }btn_click = null;
        }

        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);

            // The lambda reads ac1 at click time, so ac1 may be assigned after Init.
            btn_click.onClick.AddListener(() =>
            {
                ac1?.Invoke(this);
            });
        }

        public void Refresh(Data.Mail mail,bool isCheck)
        {
            // Storing the mail id in index lets click handlers map a row back to its mail, since
            // pooled rows are reused for different mails.
            index = mail.Info.Id;
            txt_title.text = Helper.GetMailName(mail);
            txt_time.text = TimeHelper.DateToString2(mail.Info.SendTime);

            if (Helper.IsNeedDeal(mail))
            {
                if (!tip.activeSelf) { tip.SetActive(true); }
            }
            else
            {
                if (tip.activeSelf) { tip.SetActive(false); }
            }
            if (isCheck)
            {
                SetSelect();
            }
            else
            {
                CancleSelect();
            }            
        }

        public override void CancleSelect()
        {
            if (check.activeSelf) { check.SetActive(false); }
        }

        public override void SetSelect()
        {
            if (!check.activeSelf) { check.SetActive(true); }
        }
    }
}
