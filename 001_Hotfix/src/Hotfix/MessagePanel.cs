/*
 * The client's message box (Helper.ShowMessageBox): title, text and one or two buttons, each
 * closing the box and running its callback; the close button runs onClose. A button without
 * text is hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class MessagePanel : Frame
    {
        private Text txt_title;
        private Text txt_content;
        private Button btn_1;
        private Button btn_2;
        private Action ac1;
        private Action ac2;
        /// <summary>
        /// Run by btn_close, just as ac1 and ac2 are run by their buttons.
        /// </summary>
        private Action onClose;

        public override void Init()
        {
            base.Init();
            txt_title = rc.Get<GameObject>("txt_title").GetComponent<Text>();
            txt_content = rc.Get<GameObject>("txt_content").GetComponent<Text>();
            btn_1 = rc.Get<GameObject>("btn_1").GetComponent<Button>();
            btn_2 = rc.Get<GameObject>("btn_2").GetComponent<Button>();
            btn_1.onClick.AddListener(() => Answer(ac1));
            btn_2.onClick.AddListener(() => Answer(ac2));
            rc.Get<GameObject>("btn_close").GetComponent<Button>().onClick.AddListener(() => Answer(onClose));
        }

        /// <summary>
        /// arg holds seven entries in this order: title, text, first button text, first button
        /// action, close action, second button text, second button action. An action that is null
        /// or of another type does nothing.
        /// </summary>
        public override void Show(object[] arg)
        {
            base.Show(arg);
            txt_title.text = (string)arg[0];
            txt_content.text = (string)arg[1];
            SetButton(btn_1, (string)arg[2]);
            ac1 = arg[3] as Action;
            onClose = arg[4] as Action;
            SetButton(btn_2, (string)arg[5]);
            ac2 = arg[6] as Action;
        }

        /// <summary>
        /// GetComponentInChildren with true also finds an inactive label, so the text is set even
        /// on a hidden button.
        /// </summary>
        private static void SetButton(Button button, string text)
        {
            button.gameObject.SetActive(!string.IsNullOrEmpty(text));
            button.GetComponentInChildren<Text>(true).text = text;
        }

        /// <summary>
        /// The box closes before the action runs, so every button, the close button included,
        /// dismisses it even if the action throws.
        /// </summary>
        private void Answer(Action action)
        {
            Close();
            action?.Invoke();
        }
    }
}
