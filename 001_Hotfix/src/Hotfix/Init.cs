/*
 * The hotfix entry that Begin runs through the ILRuntime AppDomain: Start loads the event,
 * function and protocol tables and the first config pass, joins the main project's network
 * callbacks to ClientNetwork and its view events to Helper.DoAction, and opens LoginPanel;
 * Update, LateUpdate and FixedUpdate are Begin's frame ticks, handed to the clocks, systems,
 * events, pools, scene and frames.
 */
using System.Linq;
using Hotfix.Battle;
using Hotfix.Config;
using UnityEngine;

namespace Hotfix
{
    public static class Init
    {
        public static void Start()
        {
            var types = typeof(Init).Assembly.GetTypes().ToList();
            EventDispatcher.Instance.Load(types);
            FuncDispatcher.Instance.Load(types);
            ProtocolDispatcher.Instance.Load(types);
            ConfigManager.Instance.Load(types, true);
            Base.ClientNetwork.Instance.OnPacket = ClientNetwork.HandleMessage;
            Base.ClientNetwork.Instance.OnDisconnect = ClientNetwork.SessionDisconnect;
            Begin.Instance.onclickEven_actiont = Helper.DoAction;
            Game.Update();
            Debug.Log("hotfix entry started");
            UIManager.Instance.Show(FrameType.LoginPanel);
        }

        public static void Update()
        {
            Game.Update();
            SystemManager.Update();
            EventDispatcher.Instance.Update();
            GameSceneManager.gameScene?.Update();
            BattleManager.Instance.Update();
            UIManager.Instance.Update();
        }

        public static void LateUpdate()
        {
            SystemManager.LateUpdate();
            GameObjectPoolManager.Instance.LateUpdate();
            GameSceneManager.gameScene?.LateUpdate();
            BattleManager.Instance.LateUpdate();
            UIManager.Instance.LateUpdate();
        }

        public static void FixedUpdate()
        {
            SystemManager.FixedUpdate();
            BattleManager.Instance.FixedUpdate();
            UIManager.Instance.FixedUpdate();
        }
    }
}
