/*
 * Handles a map trigger-event message by its event id. A battle result shows the result taken from
 * the message's first array value, and meeting a JieFei shows a localized hint. The other listed
 * events do nothing.
 */
using Data;
using Hotfix;
using UnityEngine;

namespace ProtocolHandle
{
    [Protocol(79355)]
    public class Map2C_TriggerEventMessageHandler : IProtocolHandle
    {
        void IProtocolHandle.Handle(Session session, object msg)
        {
            var message = msg as Map2C_TriggerEventMessage;
            switch (message.EventId)
            {
                case MapTriggerEvent.BattleResult:
                {
                    // Array1 must hold at least one value; only its first element is read,
                    // narrowed to int.
                    Hotfix.Helper.ShowBattleResult((int)message.Array1[0]);
                }
                break;
                case MapTriggerEvent.MeetJieFei:
                {
                    Hotfix.Helper.ShowHint(Hotfix.Helper.GetStringByKey("map_tip_meetjf"));
                }
                break;
                case MapTriggerEvent.BackCity:
                {
                    GameSceneManager.GetScene<MapScene>();
                }
                break;
                // These events, and any id without a case, are accepted and ignored.
                case MapTriggerEvent.LeaveCity:
                case MapTriggerEvent.StartPortal:
                case MapTriggerEvent.SpeedUpEnd:
                case MapTriggerEvent.SpeedUpStart:
                default:
                    break;
            }
        }
    }
}
