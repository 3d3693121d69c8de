/*
 * Passes the Infos list of a pushed A2C_ChatMessage straight to ChatManager.AddChatInfo.
 */
using Data;
using Hotfix;

namespace ProtocolHandle {

    [Protocol(16599)]
    public class A2C_ChatMessageHandler: IProtocolHandle {

        public void Handle(Session session, object msg) {
            var message = msg as A2C_ChatMessage;
			ChatManager.Instance.AddChatInfo(message.Infos); 
        }

    }

}
