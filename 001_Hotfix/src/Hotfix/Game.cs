/*
 * The global game state: the local player, the clocks and the account steps. nowTime is the
 * client clock in milliseconds; gameTime is the server clock, set from the player info and
 * advanced every frame by the client time passed since preTime. Login connects the Login session
 * and asks for the areas; EnterArea enters one, verifies at the gate it names and goes on to
 * character creation or to the city.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Data;
using UnityEngine;

namespace Hotfix
{
    public static class Game
    {
        /// <summary>
        /// Replaced with a new Player each time EnterArea passes the gate verify.
        /// </summary>
        public static Player localPlayer;
        public static long gameTime;
        public static long nowTime;
        public static long openServerTime;
        public static long preTime;
        public static List<AreaInfo> areas = new List<AreaInfo>();
        private static readonly Stopwatch runTime = new Stopwatch();

        /// <summary>
        /// gameTime only moves once preTime is non-zero; until then nowTime updates but the server
        /// clock stands still. With preTime 1000 and nowTime 1016, gameTime gains 16 ms and preTime
        /// becomes 1016, so each frame adds only its own interval.
        /// </summary>
        public static void Update()
        {
            nowTime = TimeHelper.ClientNow();
            if (preTime > 0)
            {
                gameTime += nowTime - preTime;
                preTime = nowTime;
            }
        }

        public static void RestartRunTimeDec()
        {
            runTime.Restart();
        }

        /// <summary>
        /// Gives fractional milliseconds since the last RestartRunTimeDec. The stopwatch keeps
        /// running, so a second call returns a larger time.
        /// </summary>
        public static double EndRunTime()
        {
            return runTime.Elapsed.TotalMilliseconds;
        }

        /// <summary>
        /// Being async void, this cannot be awaited by callers; its outcome shows only as hints,
        /// message boxes and frames.
        /// </summary>
        public static async void Login(string account, string password)
        {
            if (!await ClientNetwork.Instance.Connect(SessionType.Login, Begin.Instance.ip, Begin.Instance.port))
            {
                Helper.ShowMessageBox("提示", "无法连接服务器", "好的大王", null);
                return;
            }
            C2L_LoginRequest request = new C2L_LoginRequest();
            request.Account = account;
            request.Password = password;
            request.Channel = (int)Begin.Instance.Channel;
            var response = await ClientNetwork.Instance.Call(request, SessionType.Login) as L2C_LoginResponse;
            // A missing reply, or one of another type, becomes code 1, ERR_Exception. The Login
            // session is dropped on failure so that the next attempt connects afresh.
            if (response == null || response.ErrorCode != 0)
            {
                Helper.ShowHint(response == null ? 1 : response.ErrorCode);
                ClientNetwork.Instance.Disconnect(SessionType.Login);
                return;
            }
            // Saved only after a successful login; LoginPanel.Show fills its fields from these
            // keys.
            PlayerPrefs.SetString("pAccount", account);
            PlayerPrefs.SetString("pPassword", password);
            areas = new List<AreaInfo>(response.Areas);
            UIManager.Instance.CloseFrame(FrameType.LoginPanel);
            UIManager.Instance.Show(FrameType.SelectAreaPanel, new object[] { areas });
        }

        public static async void EnterArea()
        {
            // Only the first area whose IsOpen is set is used; no area is passed in.
            AreaInfo area = areas.Find(a => a.IsOpen);
            if (area == null)
            {
                Helper.ShowHint("没有开放的区!");
                return;
            }
            C2L_EnterAreaRequest request = new C2L_EnterAreaRequest();
            request.Areaid = area.Id;
            var response = await ClientNetwork.Instance.Call(request, SessionType.Login) as L2C_EnterAreaResponse;
            if (response == null || response.ErrorCode != 0)
            {
                Helper.ShowHint(response == null ? 1 : response.ErrorCode);
                return;
            }
            // The Login session closes once the gate address is known and before the gate connect,
            // so a failure after this point cannot retry EnterArea on the same Login session.
            ClientNetwork.Instance.Disconnect(SessionType.Login);
            if (!await ClientNetwork.Instance.Connect(SessionType.Gate, response.GateIp, response.GatePort))
            {
                Helper.ShowMessageBox("提示", "无法连接服务器", "好的大王", null);
                return;
            }
            C2Gate_PlayerGateVerifyRequest verify = new C2Gate_PlayerGateVerifyRequest();
            verify.Key = response.Key;
            var verifyResponse = await ClientNetwork.Instance.Call(verify, SessionType.Gate) as Gate2C_PlayerGateVerifyResponse;
            if (verifyResponse == null || verifyResponse.ErrorCode != 0)
            {
                Helper.ShowHint(verifyResponse == null ? 1 : verifyResponse.ErrorCode);
                return;
            }
            UIManager.Instance.CloseFrame(FrameType.SelectAreaPanel);
            localPlayer = new Player();
            // IsCreateRole false means the account has no character yet: the story trigger runs
            // and the creation panel opens instead of the city scene.
            if (!verifyResponse.IsCreateRole)
            {
                localPlayer.TriggerStory(StoryTriggerType.Not_Create_Role);
                UIManager.Instance.Show(FrameType.CreateCharacterPanel);
                return;
            }
            Helper.SwitchScene("city");
        }
    }
}
