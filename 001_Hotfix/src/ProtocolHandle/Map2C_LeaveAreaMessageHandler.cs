/*
 * Handles the leave-area push for protocol 36993. It returns at once when no MapScene is loaded;
 * otherwise it casts the message and walks its Ids.
 */
using Hotfix;
using Data;

namespace ProtocolHandle {
    [Protocol(36993)]
    public class Map2C_LeaveAreaMessageHandler: IProtocolHandle {

        public void Handle(Session session, object msg) {
            var scene = GameSceneManager.GetScene<MapScene>();
            if (scene == null) {
                return;
            }
            var message = msg as Map2C_LeaveAreaMessage;
            if (message.Ids.Count > 0) {
                foreach (var id in message.Ids) {
                }
            }
        }

    }

}
