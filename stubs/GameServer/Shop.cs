// The game server stand-in's shop: diamonds exchanged for gold at the offers of the shipped const
// table (ConstConfig row 109: price and gold for each offer), granted and pushed.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private int[] goldOffers;

        /// <summary>A column of a row of a shipped table (Tables/*.tsv, copied beside the server) as numbers; none if the row or cell is not there. id2 is the second key of a two-key table.</summary>
        private static int[] TableArray(string table, int id, string column, int? id2 = null)
        {
            var rows = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Tables", table + ".tsv"));
            int at = rows[0].Split('\t').ToList().FindIndex(c => c.EndsWith(":" + column));
            var cells = rows.Skip(1).Select(r => r.Split('\t')).FirstOrDefault(r => r[0] == id.ToString() && (id2 == null || r[1] == id2.ToString()));
            return cells == null || at >= cells.Length || cells[at] == "" ? new int[0] : cells[at].Split(',').Select(int.Parse).ToArray();
        }

        /// <summary>The first column of every row of a shipped table.</summary>
        private static IEnumerable<int> TableIds(string table) =>
            File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Tables", table + ".tsv")).Skip(1).Select(r => int.Parse(r.Split('\t')[0]));

        private static int[] ConstArray(int id) => TableArray("ConstConfig", id, "a1");

        private void RegisterShop()
        {
            goldOffers = ConstArray(109);
            On<C2G_DiamondExchangeGoldRequest>((c, request) =>
            {
                var response = new G2C_DiamondExchangeGoldResponse();
                int i = request.Index * 2;
                if (c.account?.Player == null || i < 0 || i + 1 >= goldOffers.Length || c.account.Player.Diamond < goldOffers[i])
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                response.ItemIds.Add((int)AttributeType.Gold);
                response.ItemIds.Add(goldOffers[i + 1]);
                Grant(c, new[] { (int)AttributeType.Diamond, -goldOffers[i], (int)AttributeType.Gold, goldOffers[i + 1] });
                return response;
            });
        }
    }
}
