// The game server stand-in's shops: diamonds exchanged for gold at the offers of the shipped const
// table (ConstConfig row 109: price and gold for each offer); the activity shops' exchanges
// (ActivityShopConfig cost type, ActivityShopItemConfig price and limit, the bought counts kept as
// the player's shop record). All is granted and pushed.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private int[] goldOffers;

        /// <summary>What the daily diamond, gold and chip boxes hold (no shipped table names it): (id, count) pairs.</summary>
        private static readonly int[][] BoxContents =
        {
            new[] { (int)AttributeType.Diamond, 20 },
            new[] { (int)AttributeType.Gold, 500 },
            new[] { 242001, 5 },
        };

        private static readonly ConcurrentDictionary<string, string[][]> tables = new ConcurrentDictionary<string, string[][]>();

        /// <summary>A shipped table's lines split into cells (Tables/*.tsv, copied beside the server), read once.</summary>
        private static string[][] Table(string table) => tables.GetOrAdd(table, t =>
            File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Tables", t + ".tsv")).Select(r => r.Split('\t')).ToArray());

        /// <summary>A column of a row of a shipped table as numbers; none if the row or cell is not there. id2 is the second key of a two-key table.</summary>
        private static int[] TableArray(string table, int id, string column, int? id2 = null)
        {
            var rows = Table(table);
            int at = rows[0].ToList().FindIndex(c => c.EndsWith(":" + column));
            var cells = rows.Skip(1).FirstOrDefault(r => r[0] == id.ToString() && (id2 == null || r[1] == id2.ToString()));
            return cells == null || at >= cells.Length || cells[at] == "" ? new int[0] : cells[at].Split(',').Select(int.Parse).ToArray();
        }

        /// <summary>The first column of every row of a shipped table.</summary>
        private static IEnumerable<int> TableIds(string table) => Table(table).Skip(1).Select(r => int.Parse(r[0]));

        private static int[] ConstArray(int id) => TableArray("ConstConfig", id, "a1");

        private void RegisterShop()
        {
            On<C2G_ActivityShopDuiHuanRequest>((c, request) =>
            {
                var response = new G2C_ActivityShopDuiHuanResponse();
                var price = TableArray("ActivityShopItemConfig", request.ShopId, "price", request.ItemId);
                int limit = TableArray("ActivityShopItemConfig", request.ShopId, "limit", request.ItemId).FirstOrDefault();
                var shop = c.account?.Items?.Acshops.FirstOrDefault(s => s.ShopId == request.ShopId);
                int at = shop == null ? -1 : Enumerable.Range(0, shop.Items.Count / 2).Select(i => 2 * i).FirstOrDefault(i => shop.Items[i] == request.ItemId, -1);
                int bought = at < 0 ? 0 : shop.Items[at + 1];
                var paid = price.Length == 0 || request.Count <= 0 ? null : Pay(c.account, new[] { TableArray("ActivityShopConfig", request.ShopId, "costType")[0], price[0] * request.Count });
                if (paid == null || TableArray("ActivityShopConfig", request.ShopId, "shopType")[0] != 1 || limit > 0 && bought + request.Count > limit)
                {
                    response.ErrorCode = ErrorCode.ERR_NotEnoughAsset;
                    return response;
                }
                if (shop == null)
                    c.account.Items.Acshops.Add(shop = new ActivityShopBuyInfo { ShopId = request.ShopId, RefreshTime = Now });
                if (at < 0)
                {
                    shop.Items.Add(new[] { request.ItemId, 0 });
                    at = shop.Items.Count - 2;
                }
                shop.Items[at + 1] = bought + request.Count;
                var sync = new A2C_SynDataMessage { Source = DataSource.SourcePlayer };
                sync.Infos.Add(new SynInfo { Cid = request.ShopId, Attr = AttributeType.Count, Op = AttrOp.SetOp, Array = { request.ItemId, bought + request.Count } });
                Grant(c, paid.Concat(new[] { request.ItemId, request.Count }).ToList(), sync);
                return response;
            });
            On<C2G_OpenEveryDayBoxRequest>((c, request) =>
            {
                var response = new G2C_OpenEveryDayBoxResponse();
                var player = c.account?.Player;
                int kind = request.Index - 106;
                if (player == null || kind < 0 || kind >= BoxContents.Length)
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                // ConstConfig 106-108: the box's kind, its openings a day and the seconds between two.
                var box = ConstArray(request.Index);
                long time = new[] { player.DiamondBoxTime, player.GoldBoxTime, player.ChipBoxTime }[kind];
                int count = new[] { player.DiamondBoxCount, player.GoldBoxCount, player.ChipBoxCount }[kind] + 1;
                if (count > box[1] || Now < time + box[2] * 1000L)
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                if (kind == 0)
                    (player.DiamondBoxTime, player.DiamondBoxCount) = (Now, count);
                else if (kind == 1)
                    (player.GoldBoxTime, player.GoldBoxCount) = (Now, count);
                else
                    (player.ChipBoxTime, player.ChipBoxCount) = (Now, count);
                int timeAttr = (int)AttributeType.DiamondBoxTime + kind * 2;
                var sync = new A2C_SynDataMessage { Source = DataSource.SourcePlayer };
                sync.Ls2.Add(new long[] { timeAttr, Now, timeAttr + 1, count });
                response.ItemIds.AddRange(BoxContents[kind]);
                Grant(c, BoxContents[kind], sync);
                return response;
            });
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
