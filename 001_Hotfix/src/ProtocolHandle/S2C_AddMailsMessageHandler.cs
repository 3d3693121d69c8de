/*
 * Passes the whole list of mail infos from an add-mails message to the mail system in one call.
 */
using Data;
using Hotfix;
using UnityEngine;

namespace ProtocolHandle
{
    [Protocol(87063)]
    public class S2C_AddMailsMessageHandler : IProtocolHandle
    {
        void IProtocolHandle.Handle(Session session, object msg)
        {
            var message = msg as S2C_AddMailsMessage;
            SystemManager.Get<MailSystem>().AddMail(message.Infos);
        }
    }
}
