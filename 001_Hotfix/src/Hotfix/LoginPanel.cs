/*
 * The login screen: the account and password saved by the last register or login, a login button
 * (Game.Login), a register button (RegisterPanel) and a guest button, which registers a generated
 * account and shows it on YoukePanel before logging in with it. Both fields take 6 to 12
 * characters, as RegisterPanel asks.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class LoginPanel : Frame, IReferenceCollector
    {
        public InputField account;
        public InputField password;
        public Button btn_login;
        public Button btn_register;
        public Button btn_youke;

        public ReferenceCollector Rc { get; set; }

        /// <summary>
        /// Caches the view's fields. Init uses the buttons, so this must run before Init.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            account = Rc.Get<GameObject>("account").GetComponent<InputField>();
            password = Rc.Get<GameObject>("password").GetComponent<InputField>();
            btn_login = Rc.Get<GameObject>("btn_login").GetComponent<Button>();
            btn_register = Rc.Get<GameObject>("btn_register").GetComponent<Button>();
            btn_youke = Rc.Get<GameObject>("btn_youke").GetComponent<Button>();
        }

        /// <summary>
        /// Removes the listeners that Init added before dropping the references.
        /// </summary>
        public void ClearData()
        {
            account = null;
            password = null;
            btn_login?.onClick.RemoveAllListeners(); btn_login = null;
            btn_register?.onClick.RemoveAllListeners(); btn_register = null;
            btn_youke?.onClick.RemoveAllListeners(); btn_youke = null;
        }

        public override void Init()
        {
            base.Init();
            btn_login.onClick.AddListener(OnclickLogin);
            btn_register.onClick.AddListener(() => UIManager.Instance.Show(FrameType.RegisterPanel));
            btn_youke.onClick.AddListener(OnclickYouke);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            // Game.Login writes these keys only after a successful login, so a failed attempt
            // keeps the last good pair.
            account.text = PlayerPrefs.GetString("pAccount");
            password.text = PlayerPrefs.GetString("pPassword");
        }

        private void OnclickLogin()
        {
            // Only the length is checked, 6 to 12 inclusive; the digit and letter rules named in
            // the hints are not enforced here. A 5-character account fails the first test.
            if (account.text.Length < 6 || account.text.Length > 12)
            {
                Helper.ShowHint("帐号只能是6至12个数字，请重新输入！");
            }
            else if (password.text.Length < 6 || password.text.Length > 12)
            {
                Helper.ShowHint("密码只能是6至12个英文或数字，请重新输入！");
            }
            else
            {
                Game.Login(account.text, password.text);
            }
        }

        private async void OnclickYouke()
        {
            // Random.Range with ints excludes its maximum, so the account is a 9-digit number from
            // 100000000 to 999999998 and the password an 8-digit number from 10000000 to 99999998.
            // Both pass the 6-to-12 length check at login.
            string youkeAccount = Random.Range(100000000, 999999999).ToString();
            string youkePassword = Random.Range(10000000, 99999999).ToString();
            if (!await ClientNetwork.Instance.Connect(SessionType.Login, Begin.Instance.ip, Begin.Instance.port))
            {
                Helper.ShowMessageBox("提示", "无法连接服务器", "好的大王");
                return;
            }
            var request = new Data.C2L_RegisterRequest();
            request.Account = youkeAccount;
            request.Password = youkePassword;
            request.Channel = Begin.Instance.Channel;
            var response = await ClientNetwork.Instance.Call(request, SessionType.Login) as Data.L2C_RegisterResponse;
            // The session is closed whatever the answer; logging in with the new account later
            // opens a fresh one through Game.Login.
            ClientNetwork.Instance.Disconnect(SessionType.Login);
            // A null response, from a failed call or from a reply of another type, gets the same
            // hint as a server error.
            if (response == null || response.ErrorCode != 0)
            {
                Helper.ShowHint("注册失败!");
                return;
            }
            // The pair goes to YoukePanel as its two arguments and is not written to PlayerPrefs
            // here.
            UIManager.Instance.Show(FrameType.YoukePanel, new object[] { youkeAccount, youkePassword });
        }
    }
}
