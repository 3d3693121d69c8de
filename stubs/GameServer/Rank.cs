// The game server stand-in's ranking: the players with a character, ordered by the value the rank
// names (player level, castle level; power and kills are not kept, so they rank at 0), a page of
// ranks from StartIndex to EndIndex (1-based), and where the asking player stands.
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private static long RankValue(PlayerBaseInfo_DBComponent player, SortType type)
        {
            return type == SortType.PlayerLv ? player.Lv : type == SortType.CastleLv ? player.CastleLv : 0;
        }

        private void RegisterRank()
        {
            On<C2S_GetRankInfoRequest>((c, request) =>
            {
                var response = new S2C_GetRankInfoResponse();
                var ranked = accounts.Values.Where(a => a.Player != null)
                    .OrderByDescending(a => RankValue(a.Player, request.Stype)).ThenBy(a => a.Id).ToList();
                foreach (var a in ranked.Skip(request.StartIndex - 1).Take(request.EndIndex - request.StartIndex + 1))
                {
                    response.Infos.Add(new CommonRankElem { PlayerId = a.Id, Name = a.Player.Name, Val = RankValue(a.Player, request.Stype), IconId = a.Player.IconId, Vip = a.Player.Vip });
                }
                response.SelfRank = ranked.IndexOf(c.account) + 1;
                return response;
            });
        }
    }
}
