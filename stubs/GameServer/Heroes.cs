// The game server stand-in's heroes and draws: a hero's upgrade takes the cost of its
// CharacterLevelConfig row when the next level's row is there; hero and skill draws (one, ten,
// advanced) take the ConstConfig cost (40-43 heroes, 45-46 skills; one a day free by 44 and 47)
// and give, for each draw, one (id, count) picked at random from the ids_range rows of the loot
// that ConstConfig names (i1 of 40, 42 or 45). Costs are paid as Pay says; all is granted and pushed.
using System.Collections.Generic;
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private static bool IsHero(int cid) => cid >= 140000 && cid < 150000;

        /// <summary>The (id, count) pairs of a loot's id ranges: (first id, last id, -, -, count).</summary>
        private static List<int[]> LootPool(int loot)
        {
            var pool = new List<int[]>();
            foreach (var column in new[] { "ids_range_1", "ids_range_2", "ids_range_3", "ids_range_4" })
            {
                var ranges = TableArray("LootConfig", loot, column);
                for (int i = 4; i < ranges.Length; i += 5)
                    for (int id = ranges[i - 4]; id <= ranges[i - 3]; id++)
                        pool.Add(new[] { id, ranges[i] });
            }
            return pool;
        }

        /// <summary>Draws times (id, count) pairs at random from a pool (none from an empty one).</summary>
        private List<int> Pick(List<int[]> pool, int times)
        {
            var picks = new List<int>();
            for (int n = times; n > 0 && pool.Count > 0; n--)
                picks.AddRange(pool[random.Next(pool.Count)]);
            return picks;
        }

        /// <summary>Draws by the const rows of one draw, ten draws and the free draw; counts are the player's free draws and their time.</summary>
        private int Draw(Connection c, bool ten, bool free, int oneConst, int tenConst, int freeConst, AttributeType count, AttributeType time, IList<int> awards)
        {
            var player = c.account?.Player;
            if (player == null)
                return ErrorCode.ERR_PlayerNotExist;
            var cost = ConstArray(ten ? tenConst : oneConst);
            var sync = new A2C_SynDataMessage { Source = DataSource.SourcePlayer };
            if (free)
            {
                int[] freeRow = { TableArray("ConstConfig", freeConst, "i1")[0], TableArray("ConstConfig", freeConst, "i2")[0] };
                long used = count == AttributeType.HeroFree ? player.HeroFree : player.SkillFree;
                long last = time == AttributeType.HeroFreeTime ? player.HeroFreeTime : player.SkillFreeTime;
                if (ten || used >= freeRow[0] || Now - last <= freeRow[1] * 1000L)
                    return ErrorCode.ERR_Exception;
                if (count == AttributeType.HeroFree) { player.HeroFree++; player.HeroFreeTime = Now; }
                else { player.SkillFree++; player.SkillFreeTime = Now; }
                sync.Ls2.Add(new long[] { (int)count, used + 1, (int)time, Now });
                cost = new int[0];
            }
            var paid = Pay(c.account, cost);
            if (paid == null)
                return ErrorCode.ERR_NotEnoughAsset;
            foreach (int id in Pick(LootPool(TableArray("ConstConfig", oneConst, "i1")[0]), ten ? 10 : 1))
                awards.Add(id);
            Grant(c, paid.Concat(awards).ToList(), sync);
            return ErrorCode.ERR_Success;
        }

        private void RegisterHeroes()
        {
            On<C2G_ChouHeroRequest>((c, request) =>
            {
                var response = new G2C_ChouHeroResponse();
                bool advanced = request.Op == (int)ChouWJType.GaoJIOne || request.Op == (int)ChouWJType.GaoJITen;
                response.ErrorCode = Draw(c, request.Op == (int)ChouWJType.Ten || request.Op == (int)ChouWJType.GaoJITen, request.IsFree,
                    advanced ? 42 : 40, advanced ? 43 : 41, 44, AttributeType.HeroFree, AttributeType.HeroFreeTime, response.Awards);
                return response;
            });
            On<C2G_ChouSkillRequest>((c, request) =>
            {
                var response = new G2C_ChouSkillResponse();
                response.ErrorCode = Draw(c, request.Op == (int)ChouSkillType.Ten, request.IsFree, 45, 46, 47, AttributeType.SkillFree, AttributeType.SkillFreeTime, response.Awards);
                return response;
            });
            On<C2G_HeroUpgradeRequest>((c, request) =>
            {
                var response = new G2C_HeroUpgradeResponse();
                var hero = c.account?.Heroes?.Heros.FirstOrDefault(h => h.Cid == request.HeroId);
                var paid = hero == null ? null : Pay(c.account, TableArray("CharacterLevelConfig", hero.Cid, "upgrade_cost", hero.Lv));
                if (hero == null || TableArray("CharacterLevelConfig", hero.Cid, "Id", hero.Lv + 1).Length == 0)
                    response.ErrorCode = ErrorCode.ERR_Exception;
                else if (paid == null)
                    response.ErrorCode = ErrorCode.ERR_NotEnoughAsset;
                else
                {
                    hero.Lv++;
                    var sync = new A2C_SynDataMessage { Source = DataSource.SourcePlayer };
                    sync.Ls3.Add(new long[] { hero.Cid, (int)AttributeType.Level, hero.Lv });
                    Grant(c, paid, sync);
                }
                return response;
            });
        }
    }
}
