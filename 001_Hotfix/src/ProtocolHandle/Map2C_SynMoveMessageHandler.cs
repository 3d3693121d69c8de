/*
 * Handles the move-sync push for protocol 14568 by looking up the current MapScene.
 */
using Hotfix;
using Data;

namespace ProtocolHandle {

    [Protocol(14568)]
    public class Map2C_SynMoveMessageHandler: IProtocolHandle {

        public void Handle(Session session, object msg) {
            var scene = GameSceneManager.GetScene<MapScene>();
        }

    }

}
