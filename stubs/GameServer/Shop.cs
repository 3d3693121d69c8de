// The game server stand-in's shops: diamonds exchanged for gold at the offers of the shipped const
// table (ConstConfig row 109: price and gold for each offer); the activity shops' exchanges
// (ActivityShopConfig cost type, ActivityShopItemConfig price and limit, the bought counts kept as
// the player's shop record); the guild shops (type 2): the leader restocks from the guild's funds,
// members exchange the stock for their contribution, both filed as the shop's records. All is
// granted and pushed.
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

        /// <summary>Where id stands in a flat list of id, count pairs, or -1.</summary>
        private static int PairAt(IList<int> pairs, int id) => Enumerable.Range(0, pairs.Count / 2).Select(i => 2 * i).FirstOrDefault(i => pairs[i] == id, -1);

        /// <summary>Changes a guild shop item's stock, files the record and pushes the new stock to the guild.</summary>
        private void StockGuildShop(Guild guild, int shopId, GuildStoreItem stock, int count, GuildStoreRecord record)
        {
            stock.Count += count;
            guild.ShopRecords.Add((shopId, record));
            var push = new S2C_RefreshGuildDataMessage();
            push.Infos.Add(new SynInfo { Id = shopId, Cid = stock.Cid, Attr = AttributeType.GuildShopItem, Op = AttrOp.SetOp, Array = { stock.Count } });
            SendToMembers(guild, push);
        }

        private void RegisterShop()
        {
            On<C2G_ActivityShopDuiHuanRequest>((c, request) =>
            {
                var response = new G2C_ActivityShopDuiHuanResponse();
                var price = TableArray("ActivityShopItemConfig", request.ShopId, "price", request.ItemId);
                int limit = TableArray("ActivityShopItemConfig", request.ShopId, "limit", request.ItemId).FirstOrDefault();
                var shop = c.account?.Items?.Acshops.FirstOrDefault(s => s.ShopId == request.ShopId);
                int at = shop == null ? -1 : PairAt(shop.Items, request.ItemId);
                int bought = at < 0 ? 0 : shop.Items[at + 1];
                int shopType = TableArray("ActivityShopConfig", request.ShopId, "shopType").FirstOrDefault();
                // A guild shop (type 2) sells from the guild's stock for the member's contribution.
                var (guild, self) = shopType == 2 ? Member(c, c.account?.Player?.GuildId ?? 0) : (null, null);
                var stock = guild?.Detail.Shops.FirstOrDefault(s => s.ShopId == request.ShopId)?.Sell.FirstOrDefault(i => i.Cid == request.ItemId);
                var paid = price.Length == 0 || request.Count <= 0 ? null
                    : shopType == 2 ? (stock?.Count >= request.Count && self.CurGx >= price[0] * request.Count ? new List<int>() : null)
                    : shopType == 1 ? Pay(c.account, new[] { TableArray("ActivityShopConfig", request.ShopId, "costType")[0], price[0] * request.Count }) : null;
                if (paid == null || limit > 0 && bought + request.Count > limit)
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
                if (stock != null)
                {
                    self.CurGx -= price[0] * request.Count;
                    StockGuildShop(guild, request.ShopId, stock, -request.Count, new GuildStoreRecord { Op = 2, Name = self.Name, ItemId = request.ItemId, Count = request.Count });
                    PushGuild(guild, new[] { self });
                }
                return response;
            });
            On<C2S_GuildAddItemMessage>((c, message) =>
            {
                // The guild restocks its shop (GuildLimitConfig op 11) at the item's buhuoCost a piece, paid from the guild's funds.
                var (guild, self) = Allowed(c, message.GuildId, GuildOpType.BuhuoShopItem);
                int cost = TableArray("ActivityShopItemConfig", message.ShopId, "buhuoCost", message.Cid).FirstOrDefault() * message.Count;
                if (guild == null || message.Count <= 0 || cost <= 0 || cost > guild.Info.CurFr || TableArray("ActivityShopConfig", message.ShopId, "shopType").FirstOrDefault() != 2)
                    return null;
                guild.Info.CurFr -= cost;
                var shop = guild.Detail.Shops.FirstOrDefault(s => s.ShopId == message.ShopId);
                if (shop == null)
                    guild.Detail.Shops.Add(shop = new GuildStore { ShopId = message.ShopId });
                var stock = shop.Sell.FirstOrDefault(i => i.Cid == message.Cid);
                if (stock == null)
                    shop.Sell.Add(stock = new GuildStoreItem { Cid = message.Cid });
                StockGuildShop(guild, message.ShopId, stock, message.Count, new GuildStoreRecord { Op = 1, Name = self.Name, ItemId = message.Cid, Count = message.Count });
                PushGuild(guild, new GuildMember_DBComponent[0]);
                return null;
            });
            On<C2S_GetGuildShopRecordRequest>((c, request) =>
            {
                var response = new S2C_GetGuildShopRecordResponse();
                var (guild, _) = Member(c, request.GuildId);
                if (guild == null)
                    response.ErrorCode = ErrorCode.ERR_Exception;
                else
                    response.Records.AddRange(guild.ShopRecords.Where(r => r.ShopId == request.ShopId).Select(r => r.Record));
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
