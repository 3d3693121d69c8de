/*
 * Registers a new account. It checks the input lengths, connects a login session, sends a register
 * request and, on success, stores the credentials in PlayerPrefs and closes. A tip panel covers
 * the network wait and is closed once a response arrives or the connect fails.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using SuperScrollView;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using Google.Protobuf;
namespace Hotfix
{
	[AssetReferenceAttribute(@"Assets/res/Prefab/UI/MainPanel/RegisterPanel.prefab")]
	public class RegisterPanel : Frame,IReferenceCollector
	{
		public InputField account;
		public InputField password;
		public Button btn_register;
		public Button btn_close;
		public ReferenceCollector Rc { get ; set ; }
		public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
			account = Rc.Get<GameObject>("account").GetComponent<InputField>();
			password = Rc.Get<GameObject>("password").GetComponent<InputField>();
			btn_register = Rc.Get<GameObject>("btn_register").GetComponent<Button>();
			btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
        }

		public void ClearData()
        {
            account?.onValueChanged.RemoveAllListeners();account = null;
			password?.onValueChanged.RemoveAllListeners();password = null;
			btn_register?.onClick.RemoveAllListeners();btn_register = null;
			btn_close?.onClick.RemoveAllListeners();btn_close = null;
        }
        public override void Init()
        {
            base.Init();
			btn_close.onClick.AddListener(Close);
			btn_register.onClick.AddListener(OnclickRegister);
		}
		public override void Show(object[] arg)
        {
            base.Show(arg);
		}
		private async void OnclickRegister()
		{
			// Both fields must be 6 to 12 characters long, inclusive; the account is checked first
			// and stops with its own hint.
			if (account.text.Length < 6 || account.text.Length > 12)
			{
				UIManager.Instance.Show(FrameType.HintPanel, new object[] { "帐号只能是6至12个数字，请重新输入！" });
				return;
			}
			else if (password.text.Length < 6 || password.text.Length > 12)
			{
				UIManager.Instance.Show(FrameType.HintPanel, new object[] { "密码只能是6至12个英文或数字，请重新输入！" });
				return;
			}

			UIManager.Instance.Show(FrameType.ReconnectTipPanel);
			// Connects to the login server address held by Begin.Instance.
			var b = await ClientNetwork.Instance.Connect(SessionType.Login, Begin.Instance.ip, Begin.Instance.port);
			if (b)
			{
				Data.C2L_RegisterRequest request = new Data.C2L_RegisterRequest();
				request.Account = account.text;
				request.Password = password.text;
				request.Channel = (int)Begin.Instance.Channel;
				var response = await ClientNetwork.Instance.Call(request, SessionType.Login) as Data.L2C_RegisterResponse;
				UIManager.Instance.CloseFrame(FrameType.ReconnectTipPanel);
				// A null result, meaning no reply or a reply of another type, and a non-zero error
				// code both count as failure.
				if (response == null || response.ErrorCode != 0)
				{
					Helper.ShowHint("注册失败!");
					return;
				}
				Helper.ShowHint("注册成功!");
				// Saved under the keys pAccount and pPassword.
				PlayerPrefs.SetString("pAccount", account.text);
				PlayerPrefs.SetString("pPassword", password.text);
				// The login session is disconnected after a successful registration, before the
				// panel closes.
				ClientNetwork.Instance.Disconnect(SessionType.Login);
				this.Close();
			}
			else
			{
				Debug.Log("无法连接登录服务器");
				UIManager.Instance.CloseFrame(FrameType.ReconnectTipPanel);
				Helper.ShowMessageBox("提示", "无法连接服务器", "好的大王");
			}
		}


	}
}
