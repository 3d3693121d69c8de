/*
 * Frame that shows an account and password from arg[0] and arg[1] and lets the user save a
 * screenshot before logging in. The save button starts a coroutine on the button, waits for end of
 * frame, captures the screen into the gallery through NativeGallery, then logs in with the shown
 * values and closes. The close button logs in and closes without capturing.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class YoukePanel : Frame, IReferenceCollector
    {
        public Text txt_account;
        public Text txt_password;
        public Button btn_save;
        public Button btn_close;

        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            txt_account = Rc.Get<GameObject>("txt_account").GetComponent<Text>();
            txt_password = Rc.Get<GameObject>("txt_password").GetComponent<Text>();
            btn_save = Rc.Get<GameObject>("btn_save").GetComponent<Button>();
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
        }

        public void ClearData()
        {
            txt_account = null;
            txt_password = null;
            if (btn_save != null)
            {
                btn_save.onClick.RemoveAllListeners();
            }
            btn_save = null;
            if (btn_close != null)
            {
                btn_close.onClick.RemoveAllListeners();
            }
            btn_close = null;
        }

        public override void Init()
        {
            base.Init();

            btn_save.onClick.AddListener(OnclickSave);
            btn_close.onClick.AddListener(ToLogin);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            txt_account.text = (string)arg[0];
            txt_password.text = (string)arg[1];
        }

        void OnclickSave()
        {
            // Frame is not a MonoBehaviour, so the coroutine is hosted by the button component.
            btn_save.StartCoroutine(SaveAtEndOfFrame());
        }

        private IEnumerator SaveAtEndOfFrame()
        {
            // ReadPixels needs the frame to be fully rendered, so capture waits until end of
            // frame.
            yield return new WaitForEndOfFrame();
            Capture();
            ToLogin();
        }

        void ToLogin()
        {
            Game.Login(txt_account.text, txt_password.text);
            // Close runs after Login, which reads the text fields while the panel is still set up.
            this.Close();
        }

        /// <summary>
        /// 截取图片
        /// </summary>
        public void Capture()
        {
            // Full-screen RGB texture without alpha or mipmaps, sized to the current screen.
            Texture2D t = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);//创建纹理  
            t.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);//截取屏幕像素进行写入纹理  
            // Apply uploads the pixels read above so the texture holds the captured image.
            t.Apply();

            // The file name is the local time down to ten-thousandths of a second, 18 digits in
            // all, so saves in quick succession still get different names.
            var fileName = $"{DateTime.Now:yyyyMMddHHmmssffff}";

            NativeGallery.SaveImageToGallery(t, "fkjsxz", $"{fileName}.png", null);

            //释放资源  
            UnityEngine.Object.Destroy(t);
            Helper.ShowHint("已保存到相册!");
        }
    }
}
