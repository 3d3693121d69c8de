/*
 * Applies a guild refresh message to the guild system. When the delete flag is set, it clears all
 * guild data and queues a guild-deleted event. Otherwise it applies each non-empty section in
 * order: base info, members, removals, HuZhus, then attribute infos.
 */
using Data;
using Hotfix;
using UnityEngine;

namespace ProtocolHandle
{
    [Protocol(59436)]
    public class S2C_RefreshGuildDataMessageHandler : IProtocolHandle
    {
        void IProtocolHandle.Handle(Session session, object msg)
        {
            var message = msg as S2C_RefreshGuildDataMessage;
            var sys = SystemManager.Get<GuildSystem>();
            // DeleteGuild takes precedence: when it is set, no other section of the message is
            // read.
            if (message.DeleteGuild)
            {
                sys.ClearAll();
                EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.DeleteGuild));
            }
            else
            {
                if (message.Bases.Count > 0)
                {
                    // Only the first base entry is used; any extra entries are ignored.
                    sys.RefreshBaseInfo(message.Bases[0]);
                }
                if (message.Members.Count > 0)
                {
                    sys.RefreshMember(message.Members);
                }
                if (message.RmMembers.Count > 0)
                {
                    // Removal of the local player is handled like a deletion, wiping all guild
                    // data rather than removing entries one by one.
                    if (message.RmMembers.Contains(Game.localPlayer.id))
                    {
                        sys.ClearAll();
                        EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.DeleteGuild));
                    }
                    else
                    {
                        foreach (var item in message.RmMembers)
                        {
                            sys.RemoveMember(item);
                        }
                        // One refresh event is queued after all removals, not one per member.
                        EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildMemberRefresh));
                    }
                }
                if (message.HuZhus.Count > 0)
                {
                    sys.AddHuZhu(message.HuZhus);
                }
                if (message.Infos.Count > 0)
                {
                    SynInfo info = null;
                    for (int i = 0; i < message.Infos.Count; i++)
                    {
                        info = message.Infos[i];
                        // Each info goes to OpAttr with its Array wrapped in a FuncParam with two
                        // zero arguments, then is disposed, so it must not be used after this
                        // call.
                        sys.OpAttr(info.Id, info.Cid, info.Attr, info.Op, new FuncParam(0, 0, info.Array));
                        info.Dispose();
                    }
                }
            }
        }
    }
}
