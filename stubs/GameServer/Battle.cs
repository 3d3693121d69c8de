// The game server stand-in's levels: the line-up (owned heroes, at most four), a challenge of a
// SceneLevelConfig layer (the saved record replaced by the one sent, its items kept), passing a layer (the
// record kept, with the layer's award added to its items; the award is the fixed loot of the layer's passDropId; passing the last layer of the
// current level moves the player to the next level, or marks all passed), going on with a saved
// challenge or dropping it, pickups during a challenge, the end of a challenge (filed as a report,
// Reports.cs) and the doubled reward after an ad (the challenge's awards and pickups, once more, once).
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private void RegisterBattle()
        {
            On<C2G_HeroGoToBattleRequest>((c, request) =>
            {
                var response = new G2C_HeroGoToBattleResponse();
                var heroes = c.account?.Heroes;
                if (heroes == null || request.HeroIds.Count > 4 || request.HeroIds.Distinct().Count() != request.HeroIds.Count || request.HeroIds.Any(id => heroes.Heros.All(h => h.Cid != id)))
                {
                    response.ErrorCode = 10;
                    response.HeroIds.AddRange(heroes?.BattleHeros ?? new Google.Protobuf.Collections.RepeatedField<int>());
                    return response;
                }
                heroes.BattleHeros.Clear();
                heroes.BattleHeros.AddRange(request.HeroIds);
                return response;
            });
            On<C2G_ChallengeLevelRequest>((c, request) =>
            {
                var response = new G2C_ChallengeLevelResponse();
                if (c.account?.Heroes == null || TableArray("SceneLevelConfig", request.LevelId, "Id", request.LayerId).Length == 0)
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                if (request.Record == null)
                {
                    c.account.ChallengeAwards.Clear();
                    c.account.ChallengeDoubled = false;
                }
                else if (c.account.Heroes.LevelRecord != null)
                {
                    // A record sent between layers has the items of the last pass's record: the award added to the kept one stays.
                    request.Record.Items.Clear();
                    request.Record.Items.AddRange(c.account.Heroes.LevelRecord.Items);
                }
                c.account.ChallengeLevel = request.LevelId;
                c.account.Heroes.IsBattling = true;
                c.account.Heroes.LevelRecord = request.Record;
                return response;
            });
            On<C2G_PassLevelRequest>((c, request) =>
            {
                var response = new G2C_PassLevelResponse();
                var player = c.account?.Player;
                var drop = TableArray("SceneLevelConfig", request.LevelId, "passDropId", request.LayerId);
                if (player == null || !c.account.Heroes.IsBattling || drop.Length == 0)
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                bool lastLayer = TableArray("SceneLevelConfig", request.LevelId, "Id", request.LayerId + 1).Length == 0;
                // A challenge whose last layer is passed ends with its result: it leaves no record to go on with.
                c.account.Heroes.LevelRecord = lastLayer ? null : request.Record;
                response.Awards.AddRange(FixedLoot(drop[0]));
                var sync = new A2C_SynDataMessage { Source = DataSource.SourcePlayer };
                if (request.LevelId == player.CurLevelId && lastLayer)
                {
                    if (TableArray("SceneLevelConfig", player.CurLevelId + 1, "Id", 1).Length > 0)
                        player.CurLevelId++;
                    else
                        player.IsPass = true;
                    sync.Ls2.Add(new long[] { (int)AttributeType.LevelId, player.CurLevelId, (int)AttributeType.IsPass, player.IsPass ? 1 : 0 });
                }
                // The client sends the record before this award comes back: the kept record holds it, as the client adds it up.
                if (!lastLayer && request.Record != null)
                    for (int i = 1; i < response.Awards.Count; i += 2)
                    {
                        var items = request.Record.Items;
                        int at = PairAt(items, response.Awards[i - 1]);
                        if (at >= 0) items[at + 1] += response.Awards[i];
                        else { items.Add(response.Awards[i - 1]); items.Add(response.Awards[i]); }
                    }
                c.account.ChallengeAwards.AddRange(response.Awards);
                Grant(c, response.Awards, sync);
                return response;
            });
            On<C2G_GoOnRecordBattleRequest>((c, request) =>
            {
                if (c.account?.Heroes != null && !request.IsGoOn)
                {
                    c.account.Heroes.IsBattling = false;
                    c.account.Heroes.LevelRecord = null;
                }
                return new G2C_GoOnRecordBattleResponse();
            });
            On<C2G_EndLevelChallengeRequest>((c, request) =>
            {
                if (c.account?.Heroes?.IsBattling == true)
                    FileReport(c);
                if (c.account?.Heroes != null)
                {
                    c.account.Heroes.IsBattling = false;
                    c.account.Heroes.LevelRecord = null;
                }
                return new G2C_EndLevelChallengeResponse();
            });
            On<C2G_PickupItemRequest>((c, request) =>
            {
                var response = new G2C_PickupItemResponse();
                if (c.account?.Heroes?.IsBattling != true)
                    response.ErrorCode = ErrorCode.ERR_Exception;
                else
                {
                    c.account.ChallengeAwards.AddRange(request.ItemIds);
                    Grant(c, request.ItemIds);
                }
                return response;
            });
            On<C2G_OnclickAdsRequest>((c, request) =>
            {
                var response = new G2C_OnclickAdsResponse();
                if (c.account?.Player == null)
                    response.ErrorCode = ErrorCode.ERR_PlayerNotExist;
                else if (!c.account.Heroes.IsBattling || c.account.ChallengeDoubled || c.account.ChallengeAwards.Count == 0)
                    response.ErrorCode = ErrorCode.ERR_Exception;
                else
                {
                    // The challenge's own awards, once; not the items the client names.
                    c.account.ChallengeDoubled = true;
                    response.Awards.AddRange(c.account.ChallengeAwards);
                    Grant(c, response.Awards);
                }
                return response;
            });
        }
    }
}
