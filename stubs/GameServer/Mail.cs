// The game server stand-in's mail: each account's mails in memory; the list, and look, claim
// (the attachment is granted and pushed) and delete on one mail or all of a type; a mail sent to
// a player is pushed to them at once.
using System.Collections.Generic;
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private long lastMailId;

        private void SendMail(Connection c, Account account, MailType type, params int[] awards)
        {
            var info = new MailInfo { Id = ++lastMailId, SendTime = Now, MailType = type };
            info.Awards.AddRange(awards);
            account.Mails.Add(new Mail { Info = info });
            var push = new S2C_AddMailsMessage();
            push.Infos.Add(info);
            c.Send(push, 0);
        }

        private void RegisterMail()
        {
            On<C2S_GetMailsRequest>((c, request) =>
            {
                var response = new S2C_GetMailsResponse();
                response.Mails.AddRange(c.account?.Mails ?? new List<Mail>());
                return response;
            });
            On<C2S_OpMailsRequest>((c, request) =>
            {
                var response = new S2C_OpMailsResponse();
                if (c.account == null)
                {
                    response.ErrorCode = ErrorCode.ERR_PlayerNotExist;
                    return response;
                }
                var chosen = c.account.Mails.Where(m => request.Ids.Count > 0 ? request.Ids.Contains(m.Info.Id)
                    : request.MType == MailType.None || m.Info.MailType == request.MType).ToList();
                foreach (var mail in chosen)
                {
                    if (request.Op == OpMailType.OmLook && mail.State == MailState.MailUnLook)
                        mail.State = MailState.MailLook;
                    else if (request.Op == OpMailType.OmDeal && (mail.State == MailState.MailUnLook || mail.State == MailState.MailLook && mail.Info.Awards.Count > 0))
                    {
                        mail.State = MailState.MailDeal;
                        response.Awards.AddRange(mail.Info.Awards);
                    }
                    else if (request.Op == OpMailType.OmRemove && (mail.State == MailState.MailDeal || mail.State == MailState.MailLook && mail.Info.Awards.Count == 0))
                        c.account.Mails.Remove(mail);
                }
                Grant(c, response.Awards);
                return response;
            });
        }
    }
}
