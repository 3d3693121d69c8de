// The game server stand-in's bag: each player's items in memory (a new character starts with a
// box), the bag's list, removing goods deal records (one, or all for id 0), and using boxes and food:
// each box opened gives the fixed loot of its BoxConfig loot ids (LootConfig fixed_ids: id, -, count),
// food used up (a box of speed-ups gives the one picked), granted with the items taken and pushed.
using System.Collections.Generic;
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>The box a new character finds in its bag (ItemConfig and BoxConfig 80001).</summary>
        private const int StarterBox = 80001;

        /// <summary>The ids the client keeps as bag items and hero chips (Player.OpAttr's ranges).</summary>
        private static bool IsItem(int cid) => cid >= 10000 && cid < 20000 || cid >= 70000 && cid < 90000 || IsHeroChip(cid);

        private static bool IsHeroChip(int cid) => cid >= 240000 && cid < 250000;

        private static IList<Item> ItemList(Account account, int cid) => IsHeroChip(cid) ? account.Items.HeroChips : account.Items.Items;

        /// <summary>Adds count (less than 0 takes) to the player's item and gives its new count.</summary>
        private static int AddItem(Account account, int cid, int count)
        {
            var items = ItemList(account, cid);
            var item = items.FirstOrDefault(i => i.Cid == cid);
            if (item == null)
                items.Add(item = new Item { Cid = cid });
            item.Count += count;
            if (item.TotalCount <= 0)
                items.Remove(item);
            return item.Count;
        }

        /// <summary>A loot's fixed loot as (id, count) pairs: LootConfig fixed_ids are (id, -, count).</summary>
        private static List<int> FixedLoot(int loot)
        {
            var ids = TableArray("LootConfig", loot, "fixed_ids");
            var awards = new List<int>();
            for (int i = 2; i < ids.Length; i += 3)
                awards.AddRange(new[] { ids[i - 2], ids[i] });
            return awards;
        }

        /// <summary>The fixed loot of a box's BoxConfig loot ids.</summary>
        private static List<int> BoxLoot(int box) => TableArray("BoxConfig", box, "lootIds").SelectMany(FixedLoot).ToList();

        private void RegisterItems()
        {
            On<C2G_GetPlayerItemRequest>((c, request) =>
            {
                var response = new G2C_GetPlayerItemResponse();
                if (c.account?.Items == null)
                    response.ErrorCode = ErrorCode.ERR_PlayerNotExist;
                response.Info = c.account?.Items;
                return response;
            });
            On<C2G_RemoveGoodsDealRecordRequest>((c, request) =>
            {
                var records = c.account?.Items?.DealRecords;
                var gone = records?.Where(r => request.Id == 0 || r.Id == request.Id).ToList();
                gone?.ForEach(r => records.Remove(r));
                return new G2C_RemoveGoodsDealRecordResponse { ErrorCode = gone == null ? ErrorCode.ERR_PlayerNotExist : ErrorCode.ERR_Success };
            });
            On<C2G_UseItemRequest>((c, request) =>
            {
                var response = new G2C_UseItemResponse();
                var loots = TableArray("BoxConfig", request.ItemId, "lootIds");
                // Food (ConsumablesConfig) is used up; a type 2 (a box of speed-ups) gives the one picked (Param1) of its param1.
                var food = TableArray("ConsumablesConfig", request.ItemId, "type");
                var item = c.account?.Items?.Items.FirstOrDefault(i => i.Cid == request.ItemId);
                if (item == null || request.Count <= 0 || item.Count < request.Count || loots.Length == 0 && food.Length == 0
                    || food.FirstOrDefault() == 2 && !TableArray("ConsumablesConfig", request.ItemId, "param1").Contains((int)request.Param1))
                {
                    response.ErrorCode = ErrorCode.ERR_Exception;
                    return response;
                }
                if (food.FirstOrDefault() == 2)
                    response.Awards.AddRange(new[] { (int)request.Param1, request.Count });
                for (int n = 0; n < request.Count && food.Length == 0; n++)
                    response.Awards.AddRange(BoxLoot(request.ItemId));
                Grant(c, new List<int> { request.ItemId, -request.Count }.Concat(response.Awards).ToList());
                return response;
            });
        }
    }
}
