// The game server stand-in's guild tasks: a new guild's pool holds the shipped guild TaskConfig
// rows and its action points come from GuildLvConfig. A job allowed to send tasks publishes one
// from the pool for its send cost; a member accepts a published task (its accept condition and
// cost met), which becomes the player's task with its ConditionConfig conditions (item count:
// param2's count up to param1; player level up to param1), checked again whenever the player's
// data changes; a finished task's award is its fixed loot and its activity points (huyue) go to
// the member, whose activity boxes (ConstConfig 81: points, box item) open once each for the box's loot. Changes are
// pushed as data syncs (tasks) and guild refreshes (published tasks, action points).
using System.Collections.Generic;
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private long lastTaskUid;

        private void PushGuildTask(Guild guild, GuildTask task)
        {
            var push = new S2C_RefreshGuildDataMessage();
            push.Infos.Add(new SynInfo { Cid = task.TaskId, Attr = AttributeType.GuildFtask, Op = AttrOp.SetOp, Array = { task.ApCount } });
            push.Infos.Add(new SynInfo { Attr = AttributeType.GuildAction, Op = AttrOp.SetOp, Array = { guild.Detail.AcPoint } });
            SendToMembers(guild, push);
        }

        /// <summary>Brings the player's doing tasks' conditions up to date, finishing those that are met, and pushes the changed ones.</summary>
        private void CheckTasks(Connection c)
        {
            var sync = new A2C_SynDataMessage { Source = DataSource.SourcePlayer };
            foreach (var task in c.account.Story.Tasks.Where(t => t.State == TaskState.TaskDoing))
            {
                bool met = true;
                foreach (var condition in task.Conditions)
                {
                    int type = TableArray("ConditionConfig", condition.Id, "type")[0], target = TableArray("ConditionConfig", condition.Id, "param1")[0];
                    condition.Param1 = type == (int)ConditionType.PlayerLevel ? c.account.Player.Lv
                        : type == (int)ConditionType.ItemCount ? (int)System.Math.Min(Count(c.account, TableArray("ConditionConfig", condition.Id, "param2")[0]), target) : condition.Param1;
                    met &= condition.Param1 >= target;
                }
                if (met)
                    task.State = TaskState.TaskFinish;
                sync.Tasks.Add(task);
            }
            if (sync.Tasks.Count > 0)
                c.Send(sync, 0);
        }

        private void RegisterGuildTasks()
        {
            On<C2S_SendGuildTaskMessage>((c, message) =>
            {
                var (guild, _) = Allowed(c, message.GuildId, GuildOpType.SendTask);
                int cost = TableArray("TaskConfig", message.TaskId, "sendcost").FirstOrDefault();
                if (guild != null && guild.Detail.PoolTasks.Contains(message.TaskId) && guild.Detail.AcPoint >= cost && !guild.Detail.SendTasks.Any(t => t.TaskId == message.TaskId))
                {
                    guild.Detail.AcPoint -= cost;
                    var task = new GuildTask { TaskId = message.TaskId };
                    guild.Detail.SendTasks.Add(task);
                    PushGuildTask(guild, task);
                }
                return null;
            });
            On<C2S_AcceptGuildTaskRequest>((c, request) =>
            {
                var response = new S2C_AcceptGuildTaskResponse();
                var (guild, _) = Member(c, request.GuildId);
                var sent = guild?.Detail.SendTasks.FirstOrDefault(t => t.TaskId == request.TaskId);
                var need = TableArray("TaskConfig", request.TaskId, "acceptIds");
                var paid = Pay(c.account, TableArray("TaskConfig", request.TaskId, "costs"));
                if (sent == null || sent.ApCount >= TableArray("TaskConfig", request.TaskId, "acceptCount")[0] || c.account.Story.Tasks.Any(t => t.Id == request.TaskId && t.State != TaskState.TaskEnd)
                    || need.Length > 1 && Count(c.account, need[0]) < need[1] && !(need[0] == (int)AttributeType.Level && c.account.Player.Lv >= need[1]))
                    response.ErrorCode = ErrorCode.ERR_Exception;
                else if (paid == null)
                    response.ErrorCode = ErrorCode.ERR_NotEnoughAsset;
                else
                {
                    var task = new TaskInfo { Uid = ++lastTaskUid, Id = request.TaskId, State = TaskState.TaskDoing, AcceptTime = Now };
                    task.Conditions.AddRange(TableArray("TaskConfig", request.TaskId, "conditionIds").Select(id => new ConditionInfo { Id = id }));
                    c.account.Story.Tasks.Add(task);
                    sent.ApCount++;
                    PushGuildTask(guild, sent);
                    Grant(c, paid);
                }
                return response;
            });
            On<C2G_CancleTaskMessage>((c, message) =>
            {
                var task = c.account?.Story?.Tasks.FirstOrDefault(t => t.Uid == message.Uid && t.State == TaskState.TaskDoing);
                if (task != null)
                {
                    c.account.Story.Tasks.Remove(task);
                    var (guild, _) = Member(c, c.account.Player.GuildId);
                    var sent = guild?.Detail.SendTasks.FirstOrDefault(t => t.TaskId == task.Id);
                    if (sent != null && sent.ApCount > 0)
                    {
                        sent.ApCount--;
                        PushGuildTask(guild, sent);
                    }
                    c.Send(new A2C_SynDataMessage { Source = DataSource.SourcePlayer, TaskRemoveIds = { task.Uid } }, 0);
                }
                return null;
            });
            On<C2G_GetTaskAwardRequest>((c, request) =>
            {
                var response = new G2C_GetTaskAwardResponse();
                var task = c.account?.Story?.Tasks.FirstOrDefault(t => t.Uid == request.TaskUid && t.State == TaskState.TaskFinish);
                if (task == null)
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                task.State = TaskState.TaskEnd;
                task.FinishCount++;
                response.Awards.AddRange(FixedLoot(TableArray("TaskConfig", task.Id, "lootId")[0]));
                var member = guilds.Values.SelectMany(g => g.Members).FirstOrDefault(m => m.MemberId == c.account.Id);
                if (member != null)
                    member.Hy += TableArray("TaskConfig", task.Id, "huyue").FirstOrDefault();
                var sync = new A2C_SynDataMessage { Source = DataSource.SourcePlayer, Tasks = { task } };
                Grant(c, response.Awards, sync);
                if (member != null)
                    PushGuild(guilds[member.GuildId], new[] { member });
                return response;
            });
            On<C2S_OpenGuildHyBoxRequest>((c, request) =>
            {
                var response = new S2C_OpenGuildHyBoxResponse();
                var (guild, self) = Member(c, request.GuildId);
                var boxes = ConstArray(81);
                if (guild == null || request.Index < 1 || request.Index * 2 > boxes.Length || (self.OpenBox & (1 << request.Index)) != 0 || self.Hy < boxes[(request.Index - 1) * 2])
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                self.OpenBox |= 1 << request.Index;
                response.Awards.AddRange(BoxLoot(boxes[request.Index * 2 - 1]));
                response.OpenBox = self.OpenBox;
                Grant(c, response.Awards);
                return response;
            });
        }
    }
}
