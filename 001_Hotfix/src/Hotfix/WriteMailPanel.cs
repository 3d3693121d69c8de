/*
 * Frame for writing a mail. InitData, run from Frame.Init, fetches the close and send buttons and
 * the name and content texts, Init wires the send button, and Show takes the recipient id and the
 * name shown from its arguments.
 */
using Data;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    /// <summary>
    /// 写邮件
    /// </summary>
    public class WriteMailPanel : Frame, IReferenceCollector
    {
        public NewButton btn_close; //关闭按钮
        public Text txt_name; //收件人
        public Text txt_input; //内容
        public NewButton btn_send; //发送按钮

        long toId = 0;
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<NewButton>();
            txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            txt_input = Rc.Get<GameObject>("txt_input").GetComponent<Text>();
            btn_send = Rc.Get<GameObject>("btn_send").GetComponent<NewButton>();
        }

        /// <summary>
        /// Removes button listeners before dropping the references, so a later InitData on the same
        /// panel does not stack handlers.
        /// </summary>
        public void ClearData()
        {
            if (btn_close != null)
            {
                btn_close.onClick.RemoveAllListeners();
            }
            btn_close = null;
            txt_name = null;
            txt_input = null;
            if (btn_send != null)
            {
                btn_send.onClick.RemoveAllListeners();
            }
            btn_send = null;
        }

        public override void Init()
        {
            base.Init();

            btn_send.onClick.AddListener(OnclickSend);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            // arg needs at least two entries, and arg[0] must be a boxed long: unboxing a boxed
            // int with this cast throws.
            toId = (long)arg[0];
            txt_name.text = (string)arg[1];
        }

        void OnclickSend()
        {

        }


    }
}
