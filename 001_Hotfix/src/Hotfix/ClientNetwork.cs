/*
 * Game-side front end for Base.ClientNetwork. It connects by SessionType and wraps each connected
 * Base.Session in a Session. It keeps each wrapper in two maps: one keyed by SessionType for
 * outgoing calls, and one keyed by Base.Session so incoming packets and disconnects can be routed
 * back. Sends and calls look up the wrapper and either do nothing or return null when that type is
 * not connected. The SessionType enum is cast to int to name the connection to Base.ClientNetwork.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Threading.Tasks;
using Google.Protobuf;
using Base;

namespace Hotfix
{
    public class ClientNetwork
    {
        public Dictionary<SessionType, Session> sessionDic = new Dictionary<SessionType, Session>();
        public Dictionary<Base.Session, Session> bSessionDic = new Dictionary<Base.Session, Session>();

        private static ClientNetwork instance;
        public static ClientNetwork Instance
        {
            get
            {
                if (instance == null) {
                    instance = new ClientNetwork();
                }
                return instance;
            }
        }

        /// <summary>
        /// Clearing instance makes the next Instance access build a new, empty manager.
        /// </summary>
        public void Dispose()
        {
            Base.ClientNetwork.Instance.Dispose();
            sessionDic.Clear();
            instance = null;
        }

        public bool IsConnect(SessionType sessionType)
        {
            Session session = null;
            sessionDic.TryGetValue(sessionType, out session);
            // A registered wrapper is required before the lower layer is asked, so a type never
            // connected here reports false.
            if (session == null) return false;
            return Base.ClientNetwork.Instance.IsConnect((int)sessionType);
        }

        public async Task<bool> Connect(SessionType sessionType, string ip, int port)
        {
            bool isConnect = await Base.ClientNetwork.Instance.Connect((int)sessionType, ip, port);
            // The maps are filled only on success; connecting the same type again replaces the
            // stored wrapper.
            if (isConnect)
            {
                Base.Session bSession = Base.ClientNetwork.Instance.Find((int)sessionType);
                Session oldSession = null;
                if (sessionDic.TryGetValue(sessionType, out oldSession) && oldSession != null && oldSession.session != bSession)
                {
                    bSessionDic.Remove(oldSession.session);
                    oldSession.Dispose();
                }
                Session session = new Session(sessionType, bSession);
                sessionDic[sessionType] = session; 
                bSessionDic[bSession] = session;
            }
            return isConnect;
        }

        public void Disconnect(SessionType sessionType)
        {
            Session session = null;
            sessionDic.TryGetValue(sessionType, out session);
            if (session == null) return;
            Base.ClientNetwork.Instance.Disconnect((int)sessionType);
            bSessionDic.Remove(session.session);
            sessionDic.Remove(sessionType);
        }

        public Task<object> Call(object request, SessionType sessionType = SessionType.Gate)
        {
            Session session = null;
            sessionDic.TryGetValue(sessionType, out session);
            if (session == null)
            { 
                // A missing session gives an already completed task holding null instead of
                // throwing, so awaiting callers must handle null.
                return Task.FromResult<object>(null);
            }
            return session.Call(request);
        }
       

        public void Send(object message, SessionType sessionType = SessionType.Gate)
        {
            Session session = null;
            sessionDic.TryGetValue(sessionType, out session);
            // Without a session the message is dropped silently.
            if (session == null) return;
            session.Send(message);
        }
        public async void Send(object request, System.Action<object> response, SessionType sessionType = SessionType.Gate)
        {
            Session session = null;
            sessionDic.TryGetValue(sessionType, out session);
            if (session == null)
            {
                Debug.Log("send session(" + sessionType.ToString() + ") not exist, but you use it");
                return;
            }

            // The reply reaches response only after the awaited call completes; a null callback
            // just discards it.
            object res = await session.Call(request);
            if (response != null)
            {
                response.Invoke(res);
            }
        }

        public static void HandleMessage(Base.Session bSession, Base.Packet packet)
        {
            Session session = null;
            // Reads the instance field directly, so the singleton must exist before packets
            // arrive; packets from an unknown Base.Session are ignored.
            if (instance.bSessionDic.TryGetValue(bSession, out session))
            {
                session.Run (packet);
            } 
        }


        public static void SessionDisconnect(Base.Session bSession)
        {
            Session session = null;
            // Only wrappers found through the Base.Session map are disposed; an unknown session is
            // ignored.
            if (instance.bSessionDic.TryGetValue(bSession, out session))
            {
                session.Dispose();
            } 
        } 
    }
}
