// The game server stand-in's guilds, in memory: create (name length of ConstConfig 72, cost of 74
// paid as Pay says), list, join (while the GuildLvConfig member count allows), load, leave,
// disband, transfer, kick, appoint and the settings, each allowed to the jobs whose
// GuildLimitConfig row lists the operation. Every change is pushed to the guild's online members
// (S2C_RefreshGuildDataMessage), and a player's guild id to that player (data sync).
using System.Collections.Generic;
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        public class Guild
        {
            public GuildInfo_DBComponent Info;
            public GuildDetail_DBComponent Detail = new GuildDetail_DBComponent();
            public List<GuildMember_DBComponent> Members = new List<GuildMember_DBComponent>();
            public List<(int ShopId, GuildStoreRecord Record)> ShopRecords = new List<(int, GuildStoreRecord)>();
        }

        private readonly Dictionary<long, Guild> guilds = new Dictionary<long, Guild>();
        private long lastGuildId;

        private IEnumerable<Connection> Online(long playerId) => online.Where(o => o.account?.Id == playerId);

        /// <summary>Sets a player's guild (0: none, with the time it left) and pushes it to them.</summary>
        private void SetGuild(long playerId, long guildId)
        {
            var player = accounts.Values.First(a => a.Id == playerId).Player;
            player.GuildId = guildId;
            var sync = new A2C_SynDataMessage { Source = DataSource.SourcePlayer };
            sync.Ls2.Add(new long[] { (int)AttributeType.GuildId, guildId, (int)AttributeType.LeaveGuildTime, player.LeaveGuildTime });
            foreach (var c in Online(playerId))
                c.Send(sync, 0);
        }

        /// <summary>Pushes the guild's info, with the changed members and those taken out, to its online members and to those taken out.</summary>
        private void PushGuild(Guild guild, IEnumerable<GuildMember_DBComponent> changed, params long[] removed)
        {
            guild.Info.Num = guild.Members.Count;
            guild.Info.HzName = guild.Members.First(m => m.Job == GuildJobType.Leader).Name;
            var push = new S2C_RefreshGuildDataMessage();
            push.Bases.Add(guild.Info);
            push.Members.AddRange(changed);
            push.RmMembers.AddRange(removed);
            SendToMembers(guild, push);
            // Those taken out get their removal alone, which the client's handler reads as leaving the guild.
            var gone = new S2C_RefreshGuildDataMessage();
            gone.RmMembers.AddRange(removed);
            foreach (long id in removed)
                foreach (var c in Online(id))
                    c.Send(gone, 0);
        }

        /// <summary>Adds contribution (GuildGx, the member's) or funds (GuildFr, the guild's) awarded to a member; false for other ids. The guild task award that grants them pushes the guild after.</summary>
        private bool AddGuildAsset(Connection c, int cid, int count)
        {
            if (cid != (int)AttributeType.GuildGx && cid != (int)AttributeType.GuildFr)
                return false;
            var (guild, self) = Member(c, c.account.Player.GuildId);
            if (guild == null)
                return true;
            if (cid == (int)AttributeType.GuildGx)
            {
                self.CurGx += count;
                self.Gx += count;
            }
            else
                guild.Info.CurFr += count;
            return true;
        }

        /// <summary>Sends a guild refresh to the guild's online members.</summary>
        private void SendToMembers(Guild guild, S2C_RefreshGuildDataMessage push)
        {
            foreach (long id in guild.Members.Select(m => m.MemberId))
                foreach (var c in Online(id))
                    c.Send(push, 0);
        }

        private static GuildMember_DBComponent NewMember(Account account, long guildId, GuildJobType job) => new GuildMember_DBComponent
        {
            MemberId = account.Id, GuildId = guildId, Job = job, Name = account.Player.Name, Icon = account.Player.PicId, CastleLv = account.Player.Lv,
        };

        /// <summary>The guild of the asking player and their member record, if they are in it.</summary>
        private (Guild, GuildMember_DBComponent) Member(Connection c, long guildId)
        {
            if (c.account?.Player == null || c.account.Player.GuildId != guildId || !guilds.TryGetValue(guildId, out var guild))
                return (null, null);
            return (guild, guild.Members.First(m => m.MemberId == c.account.Id));
        }

        /// <summary>The guild of the asking player and their member record, if they may do op there.</summary>
        private (Guild, GuildMember_DBComponent) Allowed(Connection c, long guildId, GuildOpType op)
        {
            var (guild, self) = Member(c, guildId);
            return guild != null && TableArray("GuildLimitConfig", (int)self.Job, "funcs").Contains((int)op) ? (guild, self) : (null, null);
        }

        private void RegisterGuild()
        {
            On<C2S_CreateGuildRequest>((c, request) =>
            {
                var response = new S2C_CreateGuildResponse();
                var length = ConstArray(72);
                var paid = c.account?.Player == null ? null : Pay(c.account, ConstArray(74));
                if (c.account?.Player == null || c.account.Player.GuildId > 0 || request.GuildName.Length < length[0] || request.GuildName.Length > length[1]
                    || guilds.Values.Any(g => g.Info.Name == request.GuildName))
                    response.ErrorCode = ErrorCode.ERR_NameExist;
                else if (paid == null)
                    response.ErrorCode = ErrorCode.ERR_NotEnoughAsset;
                else
                {
                    var guild = new Guild { Info = new GuildInfo_DBComponent { GuildId = ++lastGuildId, Name = request.GuildName, Des = request.Declaration, Icon = request.Icon, Lv = 1, Time = Now } };
                    guild.Detail.AcPoint = TableArray("GuildLvConfig", 1, "actionPoint")[0];
                    guild.Detail.PoolTasks.AddRange(TableIds("TaskConfig").Where(id => TableArray("TaskConfig", id, "type")[0] == (int)TaskType.Guild));
                    guild.Members.Add(NewMember(c.account, guild.Info.GuildId, GuildJobType.Leader));
                    guilds[guild.Info.GuildId] = guild;
                    Grant(c, paid);
                    SetGuild(c.account.Id, guild.Info.GuildId);
                    PushGuild(guild, guild.Members);
                    response.BaseInfo = guild.Info;
                    response.Detail = guild.Detail;
                    response.Members.AddRange(guild.Members);
                }
                return response;
            });
            On<C2S_GetGuildListRequest>((c, request) =>
            {
                var response = new S2C_GetGuildListResponse();
                response.BaseInfos.AddRange(guilds.Values.Select(g => g.Info));
                return response;
            });
            On<C2S_JoinGuildRequest>((c, request) =>
            {
                var response = new S2C_JoinGuildResponse();
                var member = c.account?.Player == null ? null : NewMember(c.account, request.GuildId, GuildJobType.Initial);
                if (member == null || c.account.Player.GuildId > 0 || !guilds.TryGetValue(request.GuildId, out var guild)
                    || guild.Members.Count >= TableArray("GuildLvConfig", guild.Info.Lv, "memberCount")[0])
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                if (member.CastleLv < guild.Info.MinLv || member.War < guild.Info.MinWar)
                {
                    response.ErrorCode = ErrorCode.ERR_GuildJoinCondition;
                    return response;
                }
                guild.Members.Add(member);
                SetGuild(c.account.Id, guild.Info.GuildId);
                PushGuild(guild, new[] { member });
                response.BaseInfo = guild.Info;
                response.Detail = guild.Detail;
                response.Members.AddRange(guild.Members);
                return response;
            });
            On<C2S_GetGuildInfoRequest>((c, request) =>
            {
                var response = new S2C_GetGuildInfoResponse();
                if (!guilds.TryGetValue(request.GuildId, out var guild) || c.account?.Player?.GuildId != request.GuildId)
                    response.ErrorCode = ErrorCode.ERR_Exception;
                else
                {
                    response.BaseInfo = guild.Info;
                    response.Detail = guild.Detail;
                    response.Members.AddRange(guild.Members);
                }
                return response;
            });
            On<C2S_LeaveGuildRequest>((c, request) =>
            {
                var response = new S2C_LeaveGuildResponse();
                var (guild, self) = Allowed(c, request.GuildId, GuildOpType.Leave);
                if (guild == null || self.Job == GuildJobType.Leader)
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                guild.Members.Remove(self);
                // Only leaving of one's own accord starts the wait before joining again (ConstConfig 71).
                c.account.Player.LeaveGuildTime = Now;
                SetGuild(self.MemberId, 0);
                PushGuild(guild, new GuildMember_DBComponent[0], self.MemberId);
                return response;
            });
            On<C2S_DeleteGuildRequest>((c, request) =>
            {
                var response = new S2C_DeleteGuildResponse();
                var (guild, _) = Allowed(c, request.GuildId, GuildOpType.Delete);
                if (guild == null)
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                guilds.Remove(guild.Info.GuildId);
                foreach (var member in guild.Members)
                {
                    SetGuild(member.MemberId, 0);
                    foreach (var o in Online(member.MemberId))
                        o.Send(new S2C_RefreshGuildDataMessage { DeleteGuild = true }, 0);
                }
                return response;
            });
            On<C2S_KickOutGuildMessage>((c, message) =>
            {
                var (guild, self) = Allowed(c, message.GuildId, GuildOpType.KickOut);
                var member = guild?.Members.FirstOrDefault(m => m.MemberId == message.OutId && m != self && m.Job < self.Job);
                if (member != null)
                {
                    guild.Members.Remove(member);
                    SetGuild(member.MemberId, 0);
                    PushGuild(guild, new GuildMember_DBComponent[0], member.MemberId);
                }
                return null;
            });
            On<C2S_TransferLeaderMessage>((c, message) =>
            {
                var (guild, self) = Allowed(c, message.GuildId, GuildOpType.Transfer);
                var member = guild?.Members.FirstOrDefault(m => m.MemberId == message.ToId && m != self);
                if (member != null)
                {
                    (member.Job, self.Job) = (GuildJobType.Leader, GuildJobType.Initial);
                    PushGuild(guild, new[] { member, self });
                }
                return null;
            });
            On<C2S_AppointGuanYuanMessage>((c, message) =>
            {
                var (guild, self) = Allowed(c, message.GuildId, GuildOpType.Appoint);
                var member = guild?.Members.FirstOrDefault(m => m.MemberId == message.ToId && m != self);
                if (member != null && (message.Job == (int)GuildJobType.Initial || message.Job == (int)GuildJobType.Guan5))
                {
                    member.Job = (GuildJobType)message.Job;
                    PushGuild(guild, new[] { member });
                }
                return null;
            });
            On<C2S_ModifyGuildNameRequest>((c, request) =>
            {
                var response = new S2C_ModifyGuildNameResponse();
                var (guild, _) = Allowed(c, request.GuildId, GuildOpType.ModifyName);
                var length = ConstArray(75);
                if (guild == null || request.Name.Length < length[0] || request.Name.Length > length[1] || guilds.Values.Any(g => g.Info.Name == request.Name))
                    response.ErrorCode = ErrorCode.ERR_NameExist;
                else
                {
                    guild.Info.Name = request.Name;
                    PushGuild(guild, new GuildMember_DBComponent[0]);
                }
                return response;
            });
            On<C2S_GuildOnlineRefreshRequest>((c, request) =>
            {
                var response = new S2C_GuildOnlineRefreshResponse();
                var (_, self) = Member(c, request.GuildId);
                if (self == null)
                    response.ErrorCode = ErrorCode.ERR_Exception;
                else
                    response.Time = self.HyTime = Now;
                return response;
            });
            On<C2S_ModifyGuildDesMessage>((c, message) =>
            {
                var (guild, _) = Allowed(c, message.GuildId, GuildOpType.ModifyDes);
                if (guild != null)
                {
                    guild.Info.Des = message.Des;
                    PushGuild(guild, new GuildMember_DBComponent[0]);
                }
                return null;
            });
            On<C2S_ModifyGuildJoinConditionMessage>((c, message) =>
            {
                var (guild, _) = Allowed(c, message.GuildId, GuildOpType.ModifyCondition);
                if (guild != null)
                {
                    (guild.Info.MinLv, guild.Info.MinWar) = (message.MinLv, message.MinWar);
                    PushGuild(guild, new GuildMember_DBComponent[0]);
                }
                return null;
            });
        }
    }
}
