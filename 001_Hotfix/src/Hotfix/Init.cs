/*
 * The hotfix entry that Begin runs through the ILRuntime AppDomain: Start loads the event and
 * protocol tables, joins the main project's network callbacks to ClientNetwork and starts the
 * hotfix's systems; Update, LateUpdate and FixedUpdate are Begin's frame ticks.
 */
using System.Linq;
using UnityEngine;

namespace Hotfix
{
    public static class Init
    {
        public static void Start()
        {
            var types = typeof(Init).Assembly.GetTypes().ToList();
            EventDispatcher.Instance.Load(types);
            ProtocolDispatcher.Instance.Load(types);
            Base.ClientNetwork.Instance.OnPacket = ClientNetwork.HandleMessage;
            Base.ClientNetwork.Instance.OnDisconnect = ClientNetwork.SessionDisconnect;
            Debug.Log("hotfix entry started");
        }

        public static void Update()
        {
            SystemManager.Update();
            EventDispatcher.Instance.Update();
        }

        public static void LateUpdate()
        {
            SystemManager.LateUpdate();
        }

        public static void FixedUpdate()
        {
            SystemManager.FixedUpdate();
        }
    }
}
