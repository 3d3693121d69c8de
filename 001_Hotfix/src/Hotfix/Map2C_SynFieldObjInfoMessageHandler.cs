/*
 * Handles protocol 21960. It acts only when the active scene is not a MapScene and the message
 * carries entries.
 */
using System;
using Data;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Hotfix
{
    [ProtocolAttribute(21960)]
    public class Map2C_SynFieldObjInfoMessageHandler : IProtocolHandle
    {
        void IProtocolHandle.Handle(Session session, object msg)
        {
            Map2C_SynFieldObjInfoMessage message = msg as Map2C_SynFieldObjInfoMessage;
            
            // GetScene casts with as, so null also means the active scene is of another type, such
            // as CityScene.
            MapScene cityScene = GameSceneManager.GetScene<MapScene>();
            if(cityScene == null && message.Infos.Count > 0)
            {
                //第一次加载城市
                foreach (var fieldObjInfo in message.Infos)
                {
                    long id = fieldObjInfo.PlayerId;
                    long localId = Game.localPlayer.id;
                }
            }
        }
    }

}
