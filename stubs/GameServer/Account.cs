// The game server stand-in's accounts and players: register, login with the areas, enter an area
// (a one-time key for the gate), gate verify, random names, create character (with a starter hero and box), player info, the player's
// timed refreshes (each stamps its time, which the client keeps) and the idle reward (gold for the
// time since the last claim, pushed to the client as a data sync).
using System;
using System.Collections.Generic;
using System.Linq;
using Data;

namespace GameServer
{
    public partial class Server
    {
        public class Account
        {
            public long Id;
            public string Name;
            public string Password;
            public PlayerBaseInfo_DBComponent Player;
            public PlayerHero_DBComponent Heroes;
            public PlayerItem_DBComponent Items;
            public PlayerStory_DBComponent Story;
            public List<ReportInfo> Reports = new List<ReportInfo>();
            /// <summary>The running level challenge's level, what its passes and pickups gave, and whether an ad has doubled it.</summary>
            public int ChallengeLevel;
            public List<int> ChallengeAwards = new List<int>();
            public bool ChallengeDoubled;
            public List<Mail> Mails = new List<Mail>();
        }

        private static readonly string[] surnames = { "赵", "钱", "孙", "李", "周", "吴", "郑", "王" };
        private static readonly string[][] givenNames = { new[] { "云", "飞", "羽", "超", "亮" }, new[] { "婉", "月", "霜", "琳", "雪" } };
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        private readonly Dictionary<long, Account> gateKeys = new Dictionary<long, Account>();
        private readonly Random random = new Random();
        private readonly long openServerTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        /// <summary>Idle gold: so much a second since the last claim, for at most eight hours.</summary>
        private const long GoldPerIdleSecond = 10, MaxIdleSeconds = 8 * 3600;

        /// <summary>The hero a new character starts with (CharacterLevelConfig and HeroConfig 142001).</summary>
        private const int StarterHero = 142001;

        /// <summary>The diamonds the welcome mail carries.</summary>
        private const int WelcomeDiamonds = 100;

        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        /// <summary>Adds (id, count) pairs of gold, diamonds, items, hero chips and heroes to the player and pushes the new values (with what sync holds already).</summary>
        private void Grant(Connection c, IList<int> awards, A2C_SynDataMessage sync = null)
        {
            var player = c.account.Player;
            sync = sync ?? new A2C_SynDataMessage { Source = DataSource.SourcePlayer };
            for (int i = 1; i < awards.Count; i += 2)
            {
                long value;
                if (awards[i - 1] == (int)AttributeType.Gold)
                    value = player.Gold += awards[i];
                else if (awards[i - 1] == (int)AttributeType.Diamond)
                    value = player.Diamond += awards[i];
                else if (IsItem(awards[i - 1]))
                    value = AddItem(c.account, awards[i - 1], awards[i]);
                else if (AddGuildAsset(c, awards[i - 1], awards[i]))
                    continue;
                else if (IsHero(awards[i - 1]) && !c.account.Heroes.Heros.Any(h => h.Cid == awards[i - 1]))
                {
                    c.account.Heroes.Heros.Add(new HeroInfo { Cid = awards[i - 1], Lv = 1 });
                    value = 1;
                }
                else
                    continue;
                sync.Ls2.Add(awards[i - 1]);
                sync.Ls2.Add(value);
            }
            c.Send(sync, 0);
            CheckTasks(c);
        }

        /// <summary>
        /// The (id, -count) pairs that pay a cost of (id, count) pairs, as Helper.CostAsset offers it:
        /// gold short is paid in diamonds one for one; null when diamonds or an item fall short.
        /// </summary>
        private static List<int> Pay(Account account, IList<int> cost)
        {
            var paid = new List<int>();
            long gold = 0, diamond = 0;
            for (int i = 1; i < cost.Count; i += 2)
            {
                if (cost[i - 1] == (int)AttributeType.Gold)
                    gold += cost[i];
                else if (cost[i - 1] == (int)AttributeType.Diamond)
                    diamond += cost[i];
                else if (Count(account, cost[i - 1]) < cost[i])
                    return null;
                else
                    paid.AddRange(new[] { cost[i - 1], -cost[i] });
            }
            diamond += Math.Max(0, gold - account.Player.Gold);
            gold = Math.Min(gold, account.Player.Gold);
            if (diamond > account.Player.Diamond)
                return null;
            paid.AddRange(new[] { (int)AttributeType.Gold, (int)-gold, (int)AttributeType.Diamond, (int)-diamond });
            return paid;
        }

        /// <summary>What the player has of gold, diamonds or an item.</summary>
        private static long Count(Account account, int cid)
        {
            if (cid == (int)AttributeType.Gold)
                return account.Player.Gold;
            if (cid == (int)AttributeType.Diamond)
                return account.Player.Diamond;
            return ItemList(account, cid).FirstOrDefault(i => i.Cid == cid)?.Count ?? 0;
        }

        private void RegisterAccount()
        {
            On<C2L_RegisterRequest>((c, request) =>
            {
                var response = new L2C_RegisterResponse();
                if (accounts.ContainsKey(request.Account))
                    response.ErrorCode = ErrorCode.ERR_AccountExist;
                else
                    accounts[request.Account] = new Account { Id = 10000 + accounts.Count + 1, Name = request.Account, Password = request.Password };
                return response;
            });
            On<C2L_LoginRequest>((c, request) =>
            {
                var response = new L2C_LoginResponse();
                if (!accounts.TryGetValue(request.Account, out var account) || account.Password != request.Password)
                {
                    response.ErrorCode = ErrorCode.ERR_AccountOrPasswordError;
                    return response;
                }
                c.account = account;
                response.Id = account.Id;
                response.Areas.Add(new AreaInfo { Id = 1, Name = "一区", IsOpen = true, EnterCount = account.Player == null ? 0 : 1 });
                return response;
            });
            On<C2L_EnterAreaRequest>((c, request) =>
            {
                var response = new L2C_EnterAreaResponse();
                if (c.account == null || request.Areaid != 1)
                {
                    response.ErrorCode = ErrorCode.ERR_AreaNotOpen;
                    return response;
                }
                response.GateIp = ip;
                response.GatePort = GatePort;
                response.Key = random.NextInt64(1, long.MaxValue);
                gateKeys[response.Key] = c.account;
                return response;
            });
            On<C2Gate_PlayerGateVerifyRequest>((c, request) =>
            {
                var response = new Gate2C_PlayerGateVerifyResponse();
                if (!gateKeys.Remove(request.Key, out c.account))
                    response.ErrorCode = ErrorCode.ERR_KeyError;
                else
                {
                    response.IsCreateRole = c.account.Player != null;
                    online.Add(c);
                }
                return response;
            });
            On<C2M_GetRandomNameRequest>((c, request) =>
            {
                var names = givenNames[request.Sex == 2 ? 1 : 0];
                return new M2C_GetRandomNameResponse { RandomName = surnames[random.Next(surnames.Length)] + names[random.Next(names.Length)] + names[random.Next(names.Length)] };
            });
            On<C2M_CreateCharacterRequest>((c, request) =>
            {
                var response = new M2C_CreateCharacterResponse();
                if (c.account == null || c.account.Player != null)
                    response.ErrorCode = ErrorCode.ERR_PlayerNotExist;
                else if (accounts.Values.Any(a => a.Player != null && a.Player.Name == request.Name))
                    response.ErrorCode = ErrorCode.ERR_NameExist;
                else
                {
                    c.account.Player = new PlayerBaseInfo_DBComponent { Name = request.Name, Sex = request.Sex, PicId = request.PicId, Playerid = c.account.Id, Lv = 1, Tili = 100, DayRefresh = Now, GjTime = Now, CurLevelId = 1, CurLayerId = 1 };
                    c.account.Heroes = new PlayerHero_DBComponent();
                    c.account.Heroes.Heros.Add(new HeroInfo { Cid = StarterHero, Lv = 1 });
                    c.account.Items = new PlayerItem_DBComponent { BeibaoSize = 50 };
                    c.account.Story = new PlayerStory_DBComponent();
                    AddItem(c.account, StarterBox, 1);
                    SendMail(c, c.account, MailType.SystemMail, (int)AttributeType.Diamond, WelcomeDiamonds);
                }
                return response;
            });
            On<C2G_GetPlayerInfoRequest>((c, request) =>
            {
                var response = new G2C_GetPlayerInfoResponse();
                if (c.account?.Player == null)
                {
                    response.ErrorCode = ErrorCode.ERR_PlayerNotExist;
                    return response;
                }
                response.Base = c.account.Player;
                response.GameTime = Now;
                response.OpenServerTime = openServerTime;
                response.StoryData = c.account.Story;
                response.HeroData = c.account.Heroes;
                // The player's own city on the world map, pushed as the city first loads (handler 21960).
                var field = new Map2C_SynFieldObjInfoMessage();
                field.Infos.Add(new FieldObjInfo_DBComponent { PlayerId = c.account.Id, ObjId = c.account.Id, ObjType = FieldObjType.FieldCity, Name = c.account.Player.Name });
                c.Send(field, 0);
                return response;
            });
            On<C2G_RefreshRequest>((c, request) =>
            {
                var response = new G2C_RefreshResponse();
                var player = c.account?.Player;
                if (player == null)
                {
                    response.ErrorCode = ErrorCode.ERR_PlayerNotExist;
                    return response;
                }
                // The client learns the new values from the data sync (Player.OpAttr), not from the response.
                var sync = new A2C_SynDataMessage { Source = DataSource.SourcePlayer };
                if (request.Refresh == RefreshType.EverydayRefresh)
                {
                    player.DayRefresh = Now;
                    player.DiamondBoxCount = player.GoldBoxCount = player.ChipBoxCount = 0;
                    sync.Ls2.Add(new long[] { (int)AttributeType.DayRefresh, player.DayRefresh, (int)AttributeType.DiamondBoxCount, 0, (int)AttributeType.GoldBoxCount, 0, (int)AttributeType.ChipBoxCount, 0 });
                }
                else if (request.Refresh == RefreshType.TiliRefresh)
                {
                    player.Tili = Math.Min(100, player.Tili + 1);
                    player.TiliRefresh = Now;
                    sync.Ls2.Add(new long[] { (int)AttributeType.TiLi, player.Tili, (int)AttributeType.TiLiRefreshTime, player.TiliRefresh });
                }
                else if (request.Refresh == RefreshType.ActivityShopRefresh)
                {
                    // An activity shop's bought counts reset once its ActivityShopConfig refresh time has come.
                    var shop = c.account.Items?.Acshops.FirstOrDefault(s => s.ShopId == request.Params1.FirstOrDefault());
                    var reset = shop == null ? new int[0] : TableArray("ActivityShopConfig", shop.ShopId, "refreshTime");
                    if (reset.Length < 2)
                    {
                        response.ErrorCode = ErrorCode.ERR_Exception;
                        return response;
                    }
                    if (Hotfix.TimeHelper.CalculationResetTime(shop.RefreshTime, reset) >= Now)
                    {
                        // 28 is the code ActivityShopPanel.RefreshRecord takes the kept refresh time with.
                        response.ErrorCode = 28;
                        response.Params1.Add(shop.RefreshTime);
                        return response;
                    }
                    shop.Items.Clear();
                    shop.RefreshTime = Now;
                    sync.Infos.Add(new SynInfo { Cid = shop.ShopId, Attr = AttributeType.Count, Op = AttrOp.DelOp });
                }
                if (sync.Ls2.Count > 0 || sync.Infos.Count > 0)
                    c.Send(sync, 0);
                response.Params1.Add(Now);
                return response;
            });
            On<C2G_GetGuaJiAwardRequest>((c, request) =>
            {
                var response = new G2C_GetGuaJiAwardResponse();
                var player = c.account?.Player;
                if (player == null)
                {
                    response.ErrorCode = ErrorCode.ERR_PlayerNotExist;
                    return response;
                }
                long gold = Math.Min((Now - player.GjTime) / 1000, MaxIdleSeconds) * GoldPerIdleSecond;
                player.GjTime = Now;
                response.GjTime = player.GjTime;
                if (gold > 0)
                {
                    response.Awards.Add((int)AttributeType.Gold);
                    response.Awards.Add((int)gold);
                }
                Grant(c, response.Awards);
                return response;
            });
        }
    }
}
