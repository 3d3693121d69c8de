/*
 * Binds protocol 38833 to a handler whose Handle method does nothing.
 */
using Hotfix;
using Data;

namespace ProtocolHandle {

    [Protocol(38833)]
    public class B2C_StartBattleMessageHandler: IProtocolHandle {

        public void Handle(Session session, object msg) {
        }

    }

}
