// The game server stand-in's battle reports: a level challenge that ends is filed as a report of
// a battle against monsters (the player's camp 1 with its line-up, the level's monsters camp 2,
// won when a layer was passed, with the awards the passes gave) and pushed. The list pages by id:
// the newest page first (oldest to newest), then the ones after an id, or the page before an id
// (newest to oldest, as the client puts each in front). Reports are deleted by id.
using System.Collections.Generic;
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private const int ReportPage = 10;
        private long lastReportId;

        private void FileReport(Connection c)
        {
            var account = c.account;
            var self = new ReportMember { PlayerId = account.Id, Name = account.Player.Name, Main = true };
            self.Heroes.AddRange(account.Heroes.BattleHeros.Select(id => new BattleHeroInfo { Cid = id, Lv = account.Heroes.Heros.First(h => h.Cid == id).Lv }));
            var report = new ReportInfo
            {
                Id = ++lastReportId, Time = Now, ReportType = ReportType.Battle, BattleType = BattleType.AtkMonster,
                Winner = account.ChallengeAwards.Count > 0 ? 1 : 2,
                Camp1 = new ReportCamp { Camp = 1, Members = { self } },
                Camp2 = new ReportCamp { Camp = 2, Members = { new ReportMember { LevelId = account.ChallengeLevel, Main = true } } },
            };
            report.Items.AddRange(account.ChallengeAwards);
            account.ChallengeAwards.Clear();
            account.Reports.Add(report);
            c.Send(new A2C_SynReportMessage { Info = report }, 0);
        }

        private void RegisterReports()
        {
            On<C2G_GetReportsRequest>((c, request) =>
            {
                var response = new G2C_GetReportsResponse();
                var reports = c.account?.Reports ?? new List<ReportInfo>();
                IEnumerable<ReportInfo> page = request.UporDown == 1 ? reports.Where(r => r.Id > request.Id)
                    : request.UporDown == 2 ? reports.Where(r => r.Id < request.Id).Reverse().Take(ReportPage)
                    : reports.Skip(System.Math.Max(0, reports.Count - ReportPage));
                response.Reports.AddRange(page);
                return response;
            });
            On<C2G_DeleteReportRequest>((c, request) =>
            {
                c.account?.Reports.RemoveAll(r => request.Ids.Contains(r.Id));
                return new G2C_DeleteReportResponse();
            });
        }
    }
}
