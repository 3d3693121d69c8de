// The game server stand-in's activities: every row of the shipped ActivityConfig is listed, with
// its data (for the divine-general draw: round 0 and the round's first general). Triggering the
// divine-general activity draws one or ten times (Activity_ShenJiang costs; each draw one pick
// from the round's general's chip and the loot's id ranges) or switches the general (op 3, its
// switch cost; kept as the player's activity record and pushed).
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private static ActivityData ActivityData(int id) => new ActivityData { Id = id, Params1 = { 0, 0 } };

        private void RegisterActivities()
        {
            On<C2G_GetActivityRequest>((c, request) =>
            {
                var response = new G2C_GetActivityResponse();
                foreach (int id in TableIds("ActivityConfig"))
                    response.Activitys.Add(new ActivityInfo { Id = id, Data = ActivityData(id) });
                return response;
            });
            On<C2M_RefreshActivityDataRequest>((c, request) => new M2C_RefreshActivityDataResponse { Data = ActivityData(request.ActivityId) });
            On<C2G_TriggerActivityRequest>((c, request) =>
            {
                var response = new G2C_TriggerActivityResponse();
                var story = c.account?.Story;
                if (story == null || TableArray("ActivityConfig", request.ActivityId, "activityType").FirstOrDefault() != (int)ActivityType.ShenJiang)
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                // Round 0 of the data above picks the first Activity_ShenJiang row.
                int row = TableIds("Activity_ShenJiang").First();
                var sjs = TableArray("Activity_ShenJiang", row, "sjs");
                var record = story.Activitys.FirstOrDefault(r => r.AcType == (int)ActivityType.ShenJiang);
                int sj = record != null && record.Params1.Count > 1 ? (int)record.Params1[1] : 0;
                bool ten = request.Op == (int)ChouSJType.Ten, swap = request.Op == 3;
                var paid = Pay(c.account, TableArray("Activity_ShenJiang", row, swap ? "switch_costs" : ten ? "ten_costs" : "one_costs"));
                if (swap && (request.Array1.Count == 0 || request.Array1[0] < 0 || request.Array1[0] >= sjs.Length))
                    response.ErrorCode = ErrorCode.ERR_Exception;
                else if (paid == null)
                    response.ErrorCode = ErrorCode.ERR_NotEnoughAsset;
                if (response.ErrorCode != ErrorCode.ERR_Success)
                    return response;
                var sync = new A2C_SynDataMessage { Source = DataSource.SourcePlayer };
                if (swap)
                {
                    if (record == null)
                        story.Activitys.Add(record = new ActivityRecord { AcType = (int)ActivityType.ShenJiang });
                    record.Params1.Clear();
                    record.Params1.Add(new long[] { 0, request.Array1[0] });
                    sync.Records.Add(record);
                }
                else
                {
                    var pool = LootPool(TableArray("Activity_ShenJiang", row, ten ? "ten_lootid" : "one_lootid")[0]);
                    pool.Add(new[] { sjs[sj] + 100000, 1 }); // the general's chip (Helper.IdToChip)
                    response.Awards.AddRange(Pick(pool, ten ? 10 : 1));
                }
                Grant(c, paid.Concat(response.Awards).ToList(), sync);
                return response;
            });
        }
    }
}
