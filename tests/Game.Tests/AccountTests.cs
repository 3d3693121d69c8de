/*
 * Drives one running client through scripted command lists ("type", "click", "toggle", "drag",
 * "wait", "frames", "ui") and checks both the UI dump each run returns and the game state behind
 * it, from registration and city entry to guilds, shops, battles and reports. Each test starts
 * from the screen the one before left (T6 closes the MailPanel T5 opened, T17 logs back in with
 * the account T1 registered), so the cases rely on running in their numbered order under the
 * ByName orderer. A second player is played on the Chat session through Call, Connect and
 * OtherEntersTheGate. Engine.Init is called before raw calls so their replies come back on the
 * engine loop, and Engine.RunUntil steps the engine until a condition holds.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Hotfix;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Tests in one xunit collection never run in parallel with each other, which these tests need
    /// because they all share one engine, one client and one server.
    /// </summary>
    [Collection("engine")]
    [TestCaseOrderer("Game.Tests.ByName", "Game.Tests")]
    public class AccountTests
    {
        /// <summary>
        /// The scripted client shared through the collection; its state carries over from each test
        /// to the next.
        /// </summary>
        private readonly Client client;

        public AccountTests(Client client)
        {
            this.client = client;
        }

        [Fact]
        public void T1_RegisterLoginEnterAreaCreateCharacterLandsInTheCity()
        {
            // A five-digit account is refused before any connection is made: the hint appears and
            // the login session stays closed.
            var text = client.Run("type LoginPanel/account 12345", "type LoginPanel/password abcdef12", "click LoginPanel/btn_login", "ui");
            Assert.Contains("帐号只能是6至12个数字", text);
            Assert.False(ClientNetwork.Instance.IsConnect(SessionType.Login));

            // Registers the eight-digit account that every later login uses, including the
            // re-login in T17.
            text = client.Run("click LoginPanel/btn_register", "type RegisterPanel/account 55555555", "type RegisterPanel/password abcdef12",
                "click RegisterPanel/btn_register", "wait 1", "ui");
            Assert.Contains("注册成功!", text);

            // A wrong password returns the server's error-code text. The dump indents by depth, so
            // "    LoginPanel\n" checks that the login frame is still listed at frame depth.
            text = client.Run("type LoginPanel/account 55555555", "type LoginPanel/password wrong123", "click LoginPanel/btn_login", "wait 1", "ui");
            Assert.Contains("ERR_AccountOrPasswordError", text);
            Assert.Contains("    LoginPanel\n", text);

            // The right password then leads through start into character creation; choosing the
            // girl toggle and drawing a random name gives a name that the next step reads back.
            text = client.Run("type LoginPanel/password abcdef12", "click LoginPanel/btn_login", "wait 1", "click btn_start", "wait 1",
                "toggle toggle_girl", "click btn_randomName", "wait 1", "ui");
            Assert.Contains("toggle_girl [on]", text);
            Assert.Contains("toggle_boy [off]", text);
            // childCount minus one is compared, so one child of the ScrollView is left out of the
            // two that are counted.
            Assert.Equal(2, Shell.Find("ScrollView").transform.childCount - 1);
            string name = Shell.Find("input_name").GetComponent<UnityEngine.UI.InputField>().text;
            Assert.NotEmpty(name);

            client.Run("click btn_create");
            // The panel is looked up again on every call because it may not exist yet, which is
            // why the null-conditional is used.
            LoadingPanel Loading() => (LoadingPanel)UIManager.Instance.Find(FrameType.LoadingPanel);
            // This catches loading in progress: the panel is shown, the progress has moved past
            // "0%" and no scene has been set yet. The long step limit allows for the load.
            Assert.True(Engine.RunUntil(() => Loading()?.State == FrameState.Show && Loading().txt_process.text != "0%" && GameSceneManager.gameScene == null, 100000));
            client.Run("wait 2");
            Assert.IsType<CityScene>(GameSceneManager.gameScene);
            Assert.Equal(SceneType.Main, SceneSkip.Instance.curScene);
            Assert.Equal(name, Hotfix.Game.localPlayer.baseInfo.Name);
            // Sex 2 is the value the girl toggle chosen above gives here; T9 creates its character
            // with Sex 1.
            Assert.Equal(2, Hotfix.Game.localPlayer.baseInfo.Sex);
        }

        [Fact]
        public void T2_CityShowsItsPagesAndAssetsAndTheIdleRewardAddsGoldThroughAPush()
        {
            // Inside the city the shop and hero pages each hold their panel, and the level toggle
            // starts on with level 1 and zero gold.
            var text = client.Run("wait 1", "ui");
            Assert.Contains("page_shop\n            ShopPanel", text);
            Assert.Contains("page_hero\n            HeroPanel", text);
            Assert.Contains("toggle_level [on]", text);
            Assert.Contains("txt_lv \"1\"", text);
            Assert.Contains("txt_gold \"0\"", text);
            // The city runs an idle battle; this hero, cid 142001, is the one T3, T19 and T20
            // later look up.
            Assert.Contains(Hotfix.Battle.BattleManager.Instance.characters, c => c.cid == 142001);

            // Gold was 0 just above, so after the idle reward the whole balance equals the award
            // shown. For example, if 45 gold was earned, both Gold and txt_count read 45.
            text = client.Run("wait 2", "click btn_gjaward", "wait 1", "ui");
            long gold = Hotfix.Game.localPlayer.baseInfo.Gold;
            Assert.True(gold >= 30, gold.ToString());
            Assert.Contains("AwardPanel", text);
            Assert.Contains($"txt_count \"{gold}\"", text);

            // Toggling the shop twice leaves it on, so the second toggle does not switch it off;
            // the page view then sits on page index 0.
            text = client.Run("click AwardPanel/btn_close", "toggle toggle_shop", "toggle toggle_shop", "frames 1", "ui");
            Assert.Contains("toggle_shop [on]", text);
            Assert.Contains("toggle_level [off]", text);
            Assert.Equal(0, Shell.Find("pageView").GetComponent<PageView>().CurPageIndex);
            // Switches back to the level page so that later tests start from the level toggle.
            client.Run("toggle toggle_level", "frames 1");
        }

        [Fact]
        public void T3_IdleBattleMonstersRunTheirTreeCloseInAndFightTheHeroes()
        {
            // The monster is put 6 units from the hero and added to the battle's characters so the
            // battle updates it and runs its tree.
            var battle = Hotfix.Battle.BattleManager.Instance;
            var hero = battle.characters.Find(c => c.cid == 142001);
            var monster = MonsterBeside(hero, 6);
            battle.characters.Add(monster);
            float Distance() => (monster.Position - hero.Position).magnitude;
            client.Run("wait 2");

            // After two seconds the monster has either closed to within 5 units or already died in
            // the fight; the distance goes into the failure message.
            Assert.True(Distance() < 5 || monster.IsDeath, Distance().ToString());
            // A living monster must be following a member of the hero's camp.
            Assert.True(monster.IsDeath || monster.aiAgent.followTarget?.owner.camp == hero.camp);
            // The hero has taken damage, so the fight really happened.
            Assert.True(hero.hp < hero.maxHp, hero.hp.ToString());
        }

        [Fact]
        public void T4_AMonsterWithNoTargetInViewStaysOnPatrolNearWhereItStarted()
        {
            // This monster uses the same cid and camp arguments as MonsterBeside but is placed far
            // from the heroes, so nothing is in its view.
            var battle = Hotfix.Battle.BattleManager.Instance;
            var far = new Hotfix.Battle.Character();
            far.Init(battle.GetId(), 1001, 2, new UnityEngine.Vector3(-30, 0, -30), UnityEngine.Vector3.forward);
            battle.characters.Add(far);
            client.Run("wait 1");

            // With no target the agent is either counting idle time or patrolling, and it never
            // enters the attack state.
            Assert.Null(far.aiAgent.followTarget);
            Assert.True(far.aiAgent.idleTime > 0 || far.aiAgent.isPatrol);
            Assert.NotEqual(Hotfix.Battle.State.Atk, far.state);
            // patrolRadius is scaled by 0.01, plus 0.5 of slack: a radius of 500 allows 5.5 units
            // from initPos.
            Assert.InRange((far.Position - far.initPos).magnitude, 0f, far.cf.patrolRadius * 0.01f + 0.5f);
        }

        [Fact]
        public void T5_TheWelcomeMailIsClaimedAndItsDiamondsArrive()
        {
            // Opens the mail panel and selects one mail tab, then reads the welcome mail's text.
            var text = client.Run("click btn_MailPanel", "toggle togglePrefab(Clone)#2", "frames 1", "ui");
            Assert.Contains("txt_des \"欢迎来到游戏", text);
            // No diamonds are held before the mail is claimed.
            Assert.Equal(0, Hotfix.Game.localPlayer.baseInfo.Diamond);

            client.Run("click mail/btn_deal");
            // The deal button turning non-interactable shows that the claim's reply was handled;
            // the loop waits for that instead of a fixed time.
            Assert.True(Engine.RunUntil(() => !Shell.Find("mail/btn_deal").GetComponent<UnityEngine.UI.Button>().interactable, 100000));
            text = client.Run("ui");
            Assert.Equal(100, Hotfix.Game.localPlayer.baseInfo.Diamond);
            Assert.Contains("txt_diamond \"100\"", text);
            // The dump is cut at the MailPanel entry so that the disabled btn_deal matched is the
            // mail's own.
            Assert.Contains("btn_deal [button, disabled]", text.Substring(text.IndexOf("    MailPanel")));
        }

        [Fact]
        public void T6_DiamondsExchangeForGoldAtTheFirstOffer()
        {
            // baseInfo is read again after the commands, so the asserts see what the responses
            // wrote into it.
            var player = Hotfix.Game.localPlayer.baseInfo;
            long diamond = player.Diamond, gold = player.Gold;
            var text = client.Run("click MailPanel/btn_close", "click itme1", "frames 1", "ui");
            // The price is looked for from ConfirmBuyPanel onward so that a price shown elsewhere
            // can't match.
            Assert.Contains("txt_price \"10\"", text.Substring(text.IndexOf("ConfirmBuyPanel")));

            // Confirming takes 10 diamonds and adds 1000 gold.
            client.Run("click btn_go", "wait 1");
            Assert.Equal(diamond - 10, player.Diamond);
            Assert.Equal(gold + 1000, player.Gold);
        }

        [Fact]
        public void T6b_ADailyBoxOpensForItsLootOnceUntilItsIntervalHasPassed()
        {
            var player = Hotfix.Game.localPlayer.baseInfo;
            long gold = player.Gold;
            // Opening the box adds 500 gold, counts one opening and disables its button.
            var text = client.Run("click ConfirmBuyPanel/btn_close", "click btn_goldbox", "wait 1", "ui");
            Assert.Equal(gold + 500, player.Gold);
            Assert.Equal(1, player.GoldBoxCount);
            Assert.Contains("    AwardPanel", text);
            Assert.Contains("btn_goldbox [button, disabled]", text);
            // The loop's thread is set before the direct call so that its reply comes back to the
            // loop that RunUntil steps.
            Engine.Init();
            // A second opening requested straight on the Gate session is refused with a nonzero
            // error code and adds no gold.
            Assert.NotEqual(0, ((Data.G2C_OpenEveryDayBoxResponse)Call(new Data.C2G_OpenEveryDayBoxRequest { Index = 107 }, SessionType.Gate)).ErrorCode);
            Assert.Equal(gold + 500, player.Gold);
            client.Run("click AwardPanel/btn_close");
        }

        [Fact]
        public void T7_AChatLineComesBackThroughThePushAndTheSameLineWithinAMinuteIsRefused()
        {
            // The count is taken first so the check does not depend on chat from earlier tests.
            int before = Hotfix.ChatManager.Instance.Count(Data.ChatChannel.WorldChat);
            client.Run("click MainPanel/Chat/btn_chat", "type input_talk hello", "click btn_send", "wait 1");
            var text = client.Run("ui");
            // The count rises only when the pushed line comes back, which is why the run above
            // waits a second after sending.
            Assert.Equal(before + 1, Hotfix.ChatManager.Instance.Count(Data.ChatChannel.WorldChat));
            Assert.Contains("hello", text.Substring(text.IndexOf("    ChatPanel")));
            // The slice between MainPanel and pageView covers the main panel's chat strip, so the
            // line must show there as well as in ChatPanel.
            Assert.Contains("hello", text.Substring(text.IndexOf("    MainPanel"), text.IndexOf("pageView") - text.IndexOf("    MainPanel")));

            // The same text sent again straight away is refused with a hint, and the world chat
            // count stays one above its start.
            text = client.Run("type input_talk hello", "click btn_send", "frames 1", "ui");
            Assert.Contains("一分钟内无法发送重复内容!", text);
            Assert.Equal(before + 1, Hotfix.ChatManager.Instance.Count(Data.ChatChannel.WorldChat));
        }

        [Fact]
        public void T8_TheRankingPagesInPlayersByLevelWithTheAskingPlayersPlace()
        {
            // Dragging the scroll view by -100 asks for the next page of the ranking.
            client.Run("click ChatPanel/btn_close", "click btn_PlayerSortPanel", "frames 1", "drag PlayerSortPanel/scrollView 0 -100", "wait 1");
            var text = client.Run("ui");
            text = text.Substring(text.IndexOf("    PlayerSortPanel"));
            Assert.Contains($"txt_name \"{Hotfix.Game.localPlayer.baseInfo.Name}\"", text);
            // This player is listed first and its own place line also reads 1.
            Assert.Contains("txt_sort \"1\"", text);
            Assert.Contains("txt_my \"1\"", text);
        }

        /// <summary>A monster DX beside the hero, made with the test's thread as the loop's, so that its model's load comes back to the loop and not to a pool thread.</summary>
        private static Hotfix.Battle.Character MonsterBeside(Hotfix.Battle.Character hero, float dx)
        {
            // The loop's thread is set before Init so that the model load started by Init comes
            // back to the loop.
            Engine.Init();
            var monster = new Hotfix.Battle.Character();
            // The monster is placed dx units along x from the hero. It is not added to the battle
            // here; callers add it only when the battle should update it, and T19's damage check
            // leaves it out.
            monster.Init(Hotfix.Battle.BattleManager.Instance.GetId(), 1001, 2, hero.Position + new UnityEngine.Vector3(dx, 0, 0), UnityEngine.Vector3.forward);
            return monster;
        }

        /// <summary>A call on the second player's session (SessionType.Chat), or on this player's.</summary>
        private static object Call(object request, SessionType session = SessionType.Chat)
        {
            // The session defaults to Chat, the second player's; player calls pass
            // SessionType.Gate.
            var call = ClientNetwork.Instance.Call(request, session);
            // The engine is stepped until the call completes, and the test fails if it doesn't;
            // callers cast Result to the response type they expect.
            Assert.True(Engine.RunUntil(() => call.IsCompleted));
            return call.Result;
        }

        private static bool Connect(int port)
        {
            // The Chat session connects to the local server; the result is false if the connect
            // didn't complete in time or was refused.
            var connect = ClientNetwork.Instance.Connect(SessionType.Chat, "127.0.0.1", port);
            return Engine.RunUntil(() => connect.IsCompleted) && connect.Result;
        }

        /// <summary>The second player, connected to the login port, logs in and verifies on the gate.</summary>
        private void OtherEntersTheGate()
        {
            // Needs the Chat session connected to the login port and the account registered in T9.
            // Entering area 1 returns the gate's port and a key.
            Call(new Data.C2L_LoginRequest { Account = "other123", Password = "secret1" });
            var area = (Data.L2C_EnterAreaResponse)Call(new Data.C2L_EnterAreaRequest { Areaid = 1 });
            // The login connection is dropped so the same Chat session can reconnect to the gate,
            // where the key from the area reply is verified.
            ClientNetwork.Instance.Disconnect(SessionType.Chat);
            Assert.True(Connect(area.GatePort));
            Call(new Data.C2Gate_PlayerGateVerifyRequest { Key = area.Key });
        }

        [Fact]
        public void T9_AChatLineFromAnotherPlayerReachesThisOneThroughThePush()
        {
            // A second player, on a session of its own, logs in, makes a character and talks.
            Engine.Init();
            // The second player's session is opened on the server's login port; this account is
            // registered only here, and later tests just log it in.
            Assert.True(Connect(client.Server.LoginPort));
            Call(new Data.C2L_RegisterRequest { Account = "other123", Password = "secret1" });
            OtherEntersTheGate();
            Call(new Data.C2M_CreateCharacterRequest { Name = "路人甲", Sex = 1 });
            // Send does not wait for a reply; the line reaches this player only through the chat
            // push, which the "wait 1" below allows for.
            ClientNetwork.Instance.Send(new Data.C2S_ChatMessage { Channel = Data.ChatChannel.WorldChat, Talk = "hi" }, SessionType.Chat);

            var text = client.Run("click MainPanel/Chat/btn_chat", "wait 1", "ui");
            // The sender's name is closed by a colour tag before the text, so the whole fragment
            // checks both name and line.
            Assert.Contains("路人甲：</color>hi", text);
            // The session is closed so that later tests can open it again from the login port.
            ClientNetwork.Instance.Disconnect(SessionType.Chat);
        }

        [Fact]
        public void T10_UsingTheStarterBoxAddsItsLootAndTakesItFromTheBag()
        {
            var player = Hotfix.Game.localPlayer.baseInfo;
            long diamond = player.Diamond, gold = player.Gold;
            var text = client.Run("click ChatPanel/btn_close", "click btn_KnapsackPanel", "wait 1", "ui");
            Assert.Contains("txt_itemName \"木箱\"", text);
            // Exactly one item 80001 is in the bag before use.
            Assert.Equal(1, SystemManager.Get<KnapsackSystem>().GetItemToatlCount(80001));

            text = client.Run("click btn_use", "wait 1", "ui");
            Assert.Contains("txt_count \"500\"", text.Substring(text.IndexOf("    AwardPanel")));
            // After use the item is gone from the bag and no item name is listed, while 500 gold
            // and 20 diamonds arrive.
            Assert.Null(SystemManager.Get<KnapsackSystem>().FindItem(80001));
            Assert.Equal(gold + 500, player.Gold);
            Assert.Equal(diamond + 20, player.Diamond);
            Assert.DoesNotContain("txt_itemName", text);
        }

        [Fact]
        public void T11_ATenDrawGivesTenChipsForItsCostOneThePlayerCannotPayIsRefusedAndTheChipsUpgradeTheHero()
        {
            var player = Hotfix.Game.localPlayer;
            long diamond = player.baseInfo.Diamond;
            var text = client.Run("click AwardPanel/btn_close", "click KnapsackPanel/btn_return", "click btn_ChouAwardPanel", "click wj_ten_btn", "frames 1", "ui");
            // The confirmation asks 100 diamonds for the ten draw.
            Assert.Contains("txt_content \"花费钻石 100\"", text);

            text = client.Run("click MessagePanel/btn_1", "wait 1", "ui");
            Assert.Equal(diamond - 100, player.baseInfo.Diamond);
            // Ten item elements are counted in the AwardPanel section only.
            Assert.Equal(10, Regex.Matches(text.Substring(text.IndexOf("    AwardPanel")), "CommonItemElem").Count);
            Assert.Equal(20, SystemManager.Get<KnapsackSystem>().GetHeroChipCount(242001));

            // Diamonds held here are 100 from the mail, minus 10 for the gold, plus 20 from the
            // box, which gives 110; after the 100 draw 10 remain, so the second ten draw is
            // refused and nothing is taken.
            text = client.Run("click AwardPanel/btn_close", "click wj_ten_btn", "frames 1", "click MessagePanel/btn_1", "wait 1", "ui");
            Assert.Contains("ERR_NotEnoughAsset", text);
            Assert.Equal(diamond - 100, player.baseInfo.Diamond);

            long gold = player.baseInfo.Gold;
            text = client.Run("click ChouAwardPanel/btn_close", "click toggle_hero", "frames 2", "click btn_icon", "frames 1", "click btn_skill", "ui");
            Assert.DoesNotContain("[Error]", text);
            text = text.Substring(text.IndexOf("    HeroDetailPanel"));
            // 20 chips are held against the 10 the upgrade uses; after upgrading, 10 chips remain
            // and 200 gold is gone.
            Assert.Contains("txt_chip \"20/10\"", text);
            Assert.Contains("txt_skillname \"猛击\"", text);
            Assert.Contains("txt_skilldes \"每3秒猛击一个敌人。\"", text);
            Assert.Contains("txt_pg_name \"普攻\"", text);
            // The basic attack's description appears only after its button is clicked, so it is
            // checked on a fresh dump.
            Assert.Contains("txt_pg_des \"挥刀砍向身前的敌人。\"", client.Run("click btn_pugong", "ui"));

            text = client.Run("click btn_upgrade", "wait 1", "ui");
            Assert.Equal(2, player.FindHero(142001).Lv);
            Assert.Equal(10, SystemManager.Get<KnapsackSystem>().GetHeroChipCount(242001));
            Assert.Equal(gold - 200, player.baseInfo.Gold);
            Assert.Contains("txt_lv \"等级:2\"", text);
        }

        [Fact]
        public void T12_TheFirstCityEntryPlaysItsStoryIntoATalkWhoseOkEventOpensTheRecruitPanel()
        {
            var text = client.Run("ui");
            // The first city entry already shows the story's first line, and story 3 stands at
            // node 1.
            Assert.Contains("txt_talk \"这里就是主城了。\"", text.Substring(text.IndexOf("    StoryPanel")));
            Assert.Equal(1, Hotfix.Game.localPlayer.FindStory(3).StoryNodeId);

            // Goes back from the hero detail, then two taps move through the story to the recruit
            // line.
            text = client.Run("click HeroDetailPanel/btn_back", "click btn_next", "click btn_next", "wait 1", "ui");
            Assert.Contains("txt_talk \"主公，招募处在此。\"", text);
            Assert.Contains("txt_npcName \"新兵\"", text);

            text = client.Run("click btn_next", "wait 1", "ui");
            // Finishing the story resets its node to 0 and closes StoryPanel; TalkPanel then shows
            // its text with no OK button yet.
            Assert.Equal(0, Hotfix.Game.localPlayer.FindStory(3).StoryNodeId);
            Assert.DoesNotContain("StoryPanel", text);
            Assert.Contains("txt_content \"新兵在此听候主公差遣。\"", text);
            Assert.DoesNotContain("btn_ok", text);

            // A second tap on the last line stays on it, so its OK still runs the event.
            text = client.Run("click TalkPanel/bg", "click TalkPanel/bg", "click TalkPanel/btn_ok", "frames 1", "click TalkPanel/btn_close", "ui");
            Assert.Contains("    ChouAwardPanel", text);
            Assert.DoesNotContain("TalkPanel", text);
            // The story does not trigger again for entering the city.
            Assert.False(Hotfix.Game.localPlayer.TriggerStory(StoryTriggerType.Enter_Scene, (int)PlayerView.City));
        }

        [Fact]
        public void T12b_ADayChangeIsRefreshedAndTheNewDayArrivesThroughThePush()
        {
            // The loop's thread first: a refresh call still open as the test returns is then not one of the test's async void methods, which xunit waits for.
            Engine.Init();
            var player = Hotfix.Game.localPlayer.baseInfo;
            // DayRefresh is moved back one day (86400000 ms), so the client sees a day change.
            player.DayRefresh -= 86400000;
            // The test passes once the pushed new day brings DayRefresh back to the game's current
            // day.
            Assert.True(Engine.RunUntil(() => TimeHelper.DifferDay2(player.DayRefresh, Hotfix.Game.gameTime) == 0, 10000));
        }

        [Fact]
        public void T13_TheDivineGeneralActivityDrawReturnsItsAwardAndADrawPastTheGoldStopsAtTheShortfallPromptBuyingNothing()
        {
            var player = Hotfix.Game.localPlayer.baseInfo;
            // The first activity tab shows the single draw price of 500 gold.
            var text = client.Run("toggle toggles/CommonToggle(Clone)#1", "frames 1", "ui");
            Assert.Contains("sj_one_txt \"500\"", text);

            long gold = player.Gold;
            int chips = SystemManager.Get<KnapsackSystem>().GetHeroChipCount(242001);
            text = client.Run("click sj_one_btn", "frames 1", "click MessagePanel/btn_1", "wait 1", "ui");
            Assert.Single(Regex.Matches(text.Substring(text.IndexOf("    AwardPanel")), "CommonItemElem"));
            int gotChip = SystemManager.Get<KnapsackSystem>().GetHeroChipCount(242001) - chips;
            // One draw costs 500 gold and, unless it gave exactly one chip, 50 comes back: with
            // 2000 before, Gold is 1500 after a chip and 1550 otherwise.
            Assert.Equal(gold - 500 + (gotChip == 1 ? 0 : 50), player.Gold);

            gold = player.Gold;
            long diamond = player.Diamond;
            text = client.Run("click AwardPanel/btn_close", "click sj_ten_btn", "frames 1", "click MessagePanel/btn_1", "frames 1", "ui");
            // Ten draws cost 5000 gold, and the prompt prices the shortfall in diamonds: holding
            // 3200 gold, it asks 1800.
            Assert.Contains($"txt_content \"花费钻石 {5000 - gold}\"", text);
            // Closing the prompt buys nothing, so both gold and diamonds stay as they were.
            client.Run("click MessagePanel/btn_close", "wait 1");
            Assert.Equal(gold, player.Gold);
            Assert.Equal(diamond, player.Diamond);

            client.Run("click switch_btn", "frames 1", "click ChouSwitchSJPanel/switch_btn", "wait 1");
            // Switching clears the activity record's Params1 to two zeros and costs 100 gold.
            Assert.Equal(new long[] { 0, 0 }, Hotfix.Game.localPlayer.FindActivityRecord(Data.ActivityType.ShenJiang).Params1);
            Assert.Equal(gold - 100, player.Gold);
        }

        [Fact]
        public void T13b_AnOpenActivityOtherThanTheDivineGeneralEntersRunWithinItsTime()
        {
            // Built locally with no server: an Open sign-in activity whose config is open moves to
            // Run when its state is refreshed.
            var signIn = new Data.ActivityInfo { acType = Data.ActivityType.SignIn, state = Data.ActivityState.Open, activityConfig = new Hotfix.Config.ActivityConfig { isOpen = true } };
            signIn.RefreshState();
            Assert.Equal(Data.ActivityState.Run, signIn.state);
        }

        [Fact]
        public void T14_AGuildIsCreatedJoinedByASecondPlayerWhomTheLeaderKicksOutAndNamesThePanelRejectsSendNothing()
        {
            var player = Hotfix.Game.localPlayer.baseInfo;
            // An empty name and a nine-character name are both rejected on the client: the hint
            // shows, no server error text appears and no guild is joined.
            foreach (var name in new[] { "", "一二三四五六七八九" })
            {
                var hint = client.Run("click ChouAwardPanel/btn_close", "click btn_GuildListPanel", "wait 1", "click btn_create", $"type Input_Name {name}",
                    "click GuildCreatePanel/btn_create", "wait 1", "ui");
                Assert.Contains("txt_content \"公会名称长度需在2至8字之间\"", hint);
                Assert.DoesNotContain("ERR_", hint);
                Assert.Equal(0, player.GuildId);
            }

            // A valid name then needs one confirmation before the guild is created and its id set.
            var text = client.Run("type Input_Name 天下会", "click GuildCreatePanel/btn_create", "frames 1", "click MessagePanel/btn_1", "wait 1", "ui");
            Assert.Contains("txt_guildName \"天下会\"", text);
            long guildId = player.GuildId;
            Assert.True(guildId > 0);

            // The loop's thread is set before the second player's raw calls; OtherEntersTheGate
            // needs the Chat session connected to the login port.
            Engine.Init();
            Assert.True(Connect(client.Server.LoginPort));
            OtherEntersTheGate();
            Assert.Equal(0, ((Data.S2C_JoinGuildResponse)Call(new Data.C2S_JoinGuildRequest { GuildId = guildId })).ErrorCode);
            // Its session leaves before the kick: in this one process its pushes would land on this player.
            ClientNetwork.Instance.Disconnect(SessionType.Chat);
            text = client.Run("click btn_chengyuan", "wait 1", "ui");
            // Refreshing the members panel lists both players.
            Assert.Equal(2, SystemManager.Get<GuildSystem>().members.Count);
            Assert.Contains("txt_name \"路人甲\"", text);

            // Selects the second member, opens the functions and picks the second one, which asks
            // to confirm the kick.
            text = client.Run("click MemberElem2/btn_click#2", "click btn_func", "click funcs/func(Clone)#2", "frames 1", "ui");
            Assert.Contains("txt_content \"你确定将此人踢出公会吗?\"", text);
            text = client.Run("click MessagePanel/btn_1", "wait 1", "ui");
            // After confirming, one member is left and the leader keeps the guild.
            Assert.Single(SystemManager.Get<GuildSystem>().members);
            Assert.DoesNotContain("路人甲", text.Substring(text.IndexOf("GuildMumPanel")));
            Assert.Equal(guildId, player.GuildId);
            // The kicked player, logged in again, gets a nonzero error when asking for the guild's
            // info.
            Assert.True(Connect(client.Server.LoginPort));
            OtherEntersTheGate();
            Assert.NotEqual(0, ((Data.S2C_GetGuildInfoResponse)Call(new Data.C2S_GetGuildInfoRequest { GuildId = guildId })).ErrorCode);
            ClientNetwork.Instance.Disconnect(SessionType.Chat);
        }

        [Fact]
        public void T15_APublishedGuildTaskIsAcceptedFinishedByTheGoldHeldAndItsAwardReachesTheBag()
        {
            var text = client.Run("click GuildMumPanel/btn_close", "click btn_task", "frames 2", "click btn_pool", "frames 1", "ui");
            // The task pool starts at 100 action.
            Assert.Contains("txt_action \"100\"", text);

            text = client.Run("click btn_send", "wait 1", "click btn_guildTask", "frames 1", "click btn_accept", "wait 1", "ui");
            // Publishing and accepting a task uses 10 action, and its progress is already met at
            // 100/100, so the task is finished as soon as it is accepted.
            Assert.Contains("txt_action \"90\"", text);
            Assert.Contains("txt_des2 \"(100/100)\"", text);
            var task = Hotfix.Game.localPlayer.storyData.Tasks.Single();
            Assert.Equal(Data.TaskState.TaskFinish, task.State);
            long uid = task.Uid;

            int boxes = SystemManager.Get<KnapsackSystem>().GetItemToatlCount(80001);
            text = client.Run("click btn_award", "wait 1", "ui");
            // Claiming the award ends the task, adds one item 80001 to the bag and sets txt_hy to
            // 10.
            Assert.Equal(Data.TaskState.TaskEnd, Hotfix.Game.localPlayer.FindTask(uid).State);
            Assert.Equal(boxes + 1, SystemManager.Get<KnapsackSystem>().GetItemToatlCount(80001));
            Assert.Contains("txt_hy \"10\"", text);
        }

        [Fact]
        public void T15a_TheLeaderRestocksTheGuildShopFromTheTasksFundsAMemberExchangesForContributionAndTheRecordsListBoth()
        {
            var guild = SystemManager.Get<GuildSystem>();
            // The guild funds stand at 100 after the task.
            Assert.Equal(100, guild.base_info.CurFr);
            var text = client.Run("click AwardPanel/btn_close", "click GuildTaskPanel/btn_close", "click btn_shop", "frames 2", "click btn_guildbuhuo", "frames 1", "ui");
            Assert.Contains("txt_max \"5\"", text);
            int boxes = SystemManager.Get<KnapsackSystem>().GetItemToatlCount(80001);
            text = client.Run("click QuickBuyPanel/btn_ok", "wait 1", "click btn_use", "wait 1", "click btn_guildrecord", "wait 1", "ui");
            // Restocking takes 20 of the funds, and exchanging the restocked item gives the member
            // 10 contribution and leaves the shop holding none of it.
            Assert.Equal(80, guild.base_info.CurFr);
            Assert.Equal(10, guild.FindMember(Hotfix.Game.localPlayer.id).CurGx);
            Assert.Equal(boxes + 1, SystemManager.Get<KnapsackSystem>().GetItemToatlCount(80001));
            Assert.Equal(0, guild.GetGuildShopItemCount(160002, 80001));
            string name = Hotfix.Game.localPlayer.baseInfo.Name;
            // Both the restock and the exchange appear as record lines under this player's name.
            Assert.Contains($"Text \"{name}补货木箱x1\"", text);
            Assert.Contains($"Text \"{name}兑换木箱x1\"", text);
            client.Run("click GuildShopRecordPanel/btn_close", "click ActivityShopPanel/btn_return");
        }

        [Fact]
        public void T15b_TheCityLeadsAMemberToTheGuildItsConditionRefusesALowerPlayerAndLeavingClosesThePanel()
        {
            var text = client.Run("click GuildPanel/btn_close", "click btn_GuildListPanel", "frames 1", "ui");
            Assert.Contains("txt_guildName \"天下会\"", text);
            long guildId = Hotfix.Game.localPlayer.baseInfo.GuildId;
            // Sets the guild's minimum level, brings the second player in through the gate, and
            // returns its join error code after closing its session.
            int Join(string minLv)
            {
                client.Run("click btn_set", $"type input_castleLv {minLv}", "click btn_saveCondition", "wait 1", "click GuildSetPanel/btn_close");
                Engine.Init();
                Assert.True(Connect(client.Server.LoginPort));
                OtherEntersTheGate();
                int code = ((Data.S2C_JoinGuildResponse)Call(new Data.C2S_JoinGuildRequest { GuildId = guildId })).ErrorCode;
                ClientNetwork.Instance.Disconnect(SessionType.Chat);
                return code;
            }
            // A minimum of 3 refuses the second player, and 0 lets it join.
            Assert.Equal(Data.ErrorCode.ERR_GuildJoinCondition, Join("3"));
            Assert.Equal(0, Join("0"));

            // The member functions stay open from T14's kick; the new selection refreshes them.
            text = client.Run("click btn_chengyuan", "wait 1", "click MemberElem2/btn_click#2", "ui");
            // The functions list is opened only when the dump doesn't show it already.
            if (!text.Contains("func(Clone)"))
                client.Run("click btn_func");
            client.Run("click funcs/func(Clone)#1", "click MessagePanel/btn_1", "wait 1");
            // Leaving after confirmation sets GuildId to 0 and closes GuildPanel without an
            // exception.
            text = client.Run("click btn_leave", "click MessagePanel/btn_1", "wait 1", "ui");
            Assert.Equal(0, Hotfix.Game.localPlayer.baseInfo.GuildId);
            Assert.DoesNotContain("GuildPanel", text);
            Assert.DoesNotContain("[Exception]", text);
            text = client.Run("click btn_GuildListPanel", "wait 1", "ui");
            // The guild list offers joining again once this player has left.
            Assert.Contains("btn_join [button]", text);
            client.Run("click GuildListPanel/btn_close");
        }

        [Fact]
        public void T16_TheActivityShopExchangesGoldForABoxWithinItsLimit()
        {
            long gold = Hotfix.Game.localPlayer.baseInfo.Gold;
            int boxes = SystemManager.Get<KnapsackSystem>().GetItemToatlCount(80001);
            var text = client.Run("click btn_ActivityPanel", "frames 2",
                "click btn_shop", "frames 2", "click btn_use", "wait 1", "ui");
            // One box bought from the activity shop costs 100 gold and moves its limit from 5/5 to
            // 4/5.
            Assert.Contains("txt_limit \"4/5\"", text);
            Assert.Equal(gold - 100, Hotfix.Game.localPlayer.baseInfo.Gold);
            Assert.Equal(boxes + 1, SystemManager.Get<KnapsackSystem>().GetItemToatlCount(80001));
        }

        [Fact]
        public void T16b_TheActivityShopsBoughtCountsResetWhenItsRefreshTimeHasCome()
        {
            Engine.Init();
            // A day passes for the shop record, on the server (kept per account) and in the client.
            var accounts = (System.Collections.IDictionary)typeof(GameServer.Server).GetField("accounts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(client.Server);
            var account = accounts.Values.Cast<GameServer.Server.Account>().Single(a => a.Id == Hotfix.Game.localPlayer.id);
            var shop = SystemManager.Get<KnapsackSystem>().FindShop(160001);
            // Both refresh times move back one day; the test then waits until the client's bought
            // items are cleared and the limit reads 5/5.
            account.Items.Acshops.Single(s => s.ShopId == 160001).RefreshTime -= 86400000;
            shop.RefreshTime -= 86400000;
            Assert.True(Engine.RunUntil(() => shop.Items.Count == 0, 100000));
            var text = client.Run("frames 1", "ui");
            Assert.Contains("txt_limit \"5/5\"", text);
        }

        [Fact]
        public void T16c_ASpeedUpBoxBoughtInTheShopIsOpenedInTheBagForTheSpeedUpPicked()
        {
            var bag = SystemManager.Get<KnapsackSystem>();
            client.Run("click ActivityShopPanel/ItemScrollView/RowItem/CommonItemElem(Clone)/btn_click#3", "frames 1", "click btn_use", "wait 1",
                "click ActivityShopPanel/btn_return", "click ActivityPanel/out_btn");
            // The bought item 70002 lands in the bag, and leaving the activity panel shows
            // TopAssetPanel again.
            Assert.Equal(1, bag.GetItemToatlCount(70002));
            Assert.Equal(FrameState.Show, UIManager.Instance.Find(FrameType.TopAssetPanel).State);

            var text = client.Run("click btn_KnapsackPanel", "wait 1", "toggle itemToggleGroup/CommonToggle(Clone)#1", "frames 2", "click btn_use", "frames 2", "ui");
            // Using it opens a selection panel whose first choice is shown; choosing the second
            // toggle and confirming turns the 70002 into one 70003.
            Assert.Contains("txt_show \"2小时\"", text.Substring(text.IndexOf("    SelectAddUpBoxPanel")));
            client.Run("toggle toggle#2", "click SelectAddUpBoxPanel/btn_ok", "wait 1", "click KnapsackPanel/btn_return");
            Assert.Equal(0, bag.GetItemToatlCount(70002));
            Assert.Equal(1, bag.GetItemToatlCount(70003));
        }

        [Fact]
        public void T17_ALevelChallengedFromTheLineUpIsFoughtThroughBothLayersItsDropPickedUpItsTrapSteppedOnItsCrateBrokenRescuesStarredForATalentPickQuitInTheSecondAndGoneOnAfterALoginWithItsWholeAwardThenTheResultLeadsBackToTheCity()
        {
            long gold = Hotfix.Game.localPlayer.baseInfo.Gold;
            // The line-up lists the hero, and 142001 is the only one in BattleHeros.
            var text = client.Run("click toggle_level", "click btn_enter", "frames 1", "click btn_join", "wait 1", "ui");
            Assert.Contains("txt_name \"新兵\"", text.Substring(text.IndexOf("battlehero")));
            Assert.Equal(new[] { 142001 }, Hotfix.Game.localPlayer.heroData.BattleHeros);

            client.Run("click btn_battle");
            // Entering battle closes MainPanel and GoToBattlePanel.
            Assert.True(Engine.RunUntil(() => GameSceneManager.gameScene is BattleScene, 100000));
            Assert.Null(UIManager.Instance.Find(FrameType.MainPanel));
            Assert.Null(UIManager.Instance.Find(FrameType.GoToBattlePanel));
            // The layer's drop lies on the map; a hero who walks onto it picks it up through the request.
            var bag = SystemManager.Get<KnapsackSystem>();
            int boxes = bag.GetItemToatlCount(80001);
            var battle = Hotfix.Battle.BattleManager.Instance;
            Assert.True(Engine.RunUntil(() => battle.entitys.OfType<Hotfix.Battle.ItemEntity>().Any(), 1000));
            // The first living hero is moved onto the first item on the map; the pickup request
            // adds one item 80001.
            Hotfix.Battle.PlayerInputManager.characters.First(c => !c.IsDeath).SetPos(battle.entitys.OfType<Hotfix.Battle.ItemEntity>().First().Position, true);
            Assert.True(Engine.RunUntil(() => bag.GetItemToatlCount(80001) == boxes + 1, 1000));
            // The layer's spike trap strikes the hero who steps on it (its 300 a hit dwarfs a monster's).
            var hero = Hotfix.Battle.PlayerInputManager.characters.First(c => c.cid == 142001 && !c.isRescued);
            // Hp is taken just before stepping on the trap, and within 60 steps it must fall by at
            // least 250.
            long hp = hero.hp;
            hero.SetPos(battle.characters.First(c => c.characterType == Hotfix.Battle.CharacterType.Trap).Position, true);
            Assert.True(Engine.RunUntil(() => hero.hp <= hp - 250, 60));
            // The layer's crate breaks under the hero's blows and drops its loot, picked up where it falls.
            var crate = battle.characters.First(c => c.characterType == Hotfix.Battle.CharacterType.Box);
            hero.SetPos(crate.Position, true);
            // The broken crate's loot adds a second item 80001.
            Assert.True(Engine.RunUntil(() => bag.GetItemToatlCount(80001) == boxes + 2, 3000));
            // Three rescues of the hero's own kind, each as its sufferer comes, raise its star, which earns a talent pick when the first layer passes.
            int star = hero.star;
            // Each of the three passes waits for a new sufferer, moves the hero onto it and waits
            // for it to be disposed.
            for (int i = 0; i < 3; i++)
            {
                Assert.True(Engine.RunUntil(() => battle.suffererEntity != null, 1000));
                var sufferer = battle.suffererEntity;
                hero.SetPos(sufferer.Position, true);
                Assert.True(Engine.RunUntil(() => sufferer.IsDisposed, 300));
            }
            Assert.Equal(star + 1, hero.star);
            // Once the first layer passes, the talent panel shows; picking card1 gives one talent.
            Assert.True(Engine.RunUntil(() => UIManager.Instance.Find(FrameType.LayerTalentSelelctPanel)?.State == FrameState.Show, 100000));
            client.Run("click card1");
            Assert.Single(Hotfix.Battle.PlayerInputManager.talents);
            // The player quits in the second layer (the connection drops, the game starts anew at the login) and logs in again, then goes on with the challenge.
            Assert.True(Engine.RunUntil(() => battle.isStart && battle.levelCf.Id2 == 2, 100000));
            ClientNetwork.Instance.Disconnect(SessionType.Gate);
            GameSceneManager.Leave();
            SceneSkip.Instance.curScene = SceneType.Login;
            UIManager.Instance.Show(FrameType.LoginPanel);
            client.Run("type LoginPanel/account 55555555", "type LoginPanel/password abcdef12", "click LoginPanel/btn_login", "wait 1", "click btn_start", "wait 1");
            // Logging in again offers to go on with the challenge, and doing so resumes it in
            // layer 2.
            Assert.True(Engine.RunUntil(() => UIManager.Instance.Find(FrameType.GoOnRecordBattlePanel)?.State == FrameState.Show, 100000));
            client.Run("click GoOnRecordBattlePanel/btn_go");
            Assert.True(Engine.RunUntil(() => GameSceneManager.gameScene is BattleScene && Hotfix.Battle.BattleManager.Instance.isStart, 100000));
            Assert.Equal(2, Hotfix.Battle.BattleManager.Instance.levelCf.Id2);
            // Logs written while waiting for the result are captured and must not mention
            // FxConfig.
            var log = Client.Capture(() => Assert.True(Engine.RunUntil(() => UIManager.Instance.Find(FrameType.BattleResultPanel)?.State == FrameState.Show, 100000)));
            Assert.DoesNotContain("FxConfig", log);
            // The level's kills filled the rage that cast the rage skill.
            Assert.Contains(Hotfix.Battle.PlayerInputManager.playerCharacter.skills, s => s.group == Hotfix.Battle.PlayerInputManager.angleSkillId);
            text = client.Run("ui");
            Assert.Contains("HeadTop(Clone)", text.Substring(text.IndexOf("    HoverPanel")));
            text = text.Substring(text.IndexOf("    BattleResultPanel"));
            // The result shows 5 kills and 400 gold, the same 400 reaches the player, and the
            // current level becomes 2.
            Assert.Contains("txt_killNum \"5\"", text);
            Assert.Contains("txt_count \"400\"", text);
            Assert.Equal(gold + 400, Hotfix.Game.localPlayer.baseInfo.Gold);
            Assert.Equal(2, Hotfix.Game.localPlayer.baseInfo.CurLevelId);

            // The ad doubles the challenge's award once.
            text = client.Run("frames 2", "click btn_abs", "wait 1", "ui");
            Assert.DoesNotContain("[Exception]", text);
            // The ad doubles the award once: gold becomes the starting amount plus 800, and the
            // bag holds two more of item 80001 beyond the two picked up.
            Assert.Equal(gold + 800, Hotfix.Game.localPlayer.baseInfo.Gold);
            Assert.Equal(boxes + 4, bag.GetItemToatlCount(80001));
            Engine.Init();
            // A second ad request sent straight on the Gate session is refused with a nonzero
            // error and adds no gold.
            Assert.NotEqual(0, ((Data.G2C_OnclickAdsResponse)Call(new Data.C2G_OnclickAdsRequest { Items = { 102, 400 } }, SessionType.Gate)).ErrorCode);
            Assert.Equal(gold + 800, Hotfix.Game.localPlayer.baseInfo.Gold);

            client.Run("click BattleResultPanel/bg");
            Assert.True(Engine.RunUntil(() => GameSceneManager.gameScene is CityScene, 100000));
            // Leaving the result panel returns to the city and clears the battle-result flag.
            Assert.False(Hotfix.Battle.BattleManager.Instance.isBattleResult);
            Assert.Null(UIManager.Instance.Find(FrameType.BattleResultPanel));
        }

        [Fact]
        public void T18_EndedChallengesAreFiledAsReportsThatPageInOrder()
        {
            var reports = SystemManager.Get<ReportSystem>();
            // T17's challenge is the one report so far, with winner 1.
            Assert.Equal(1, reports.reports.Single().Winner);
            Engine.Init();
            // Eleven challenge-and-end pairs file eleven more reports, twelve in all.
            for (int i = 0; i < 11; i++)
            {
                Call(new Data.C2G_ChallengeLevelRequest { LevelId = 1, LayerId = 1 }, SessionType.Gate);
                Call(new Data.C2G_EndLevelChallengeRequest(), SessionType.Gate);
            }
            Assert.Equal(12, reports.reports.Count);

            // The local list is cleared so that the reports panel must page them in: opening the
            // tab loads 10, and dragging loads the rest.
            reports.reports.Clear();
            client.Run("click btn_MailPanel", "toggle togglePrefab(Clone)#5", "wait 1");
            Assert.Equal(10, reports.reports.Count);
            client.Run("wait 2", "drag BattleReportPanel/scrollView 0 1000", "wait 1");
            // The ids must run from reports[0] in steps of one across all twelve. The last one,
            // from an ended challenge, has winner 2.
            Assert.Equal(Enumerable.Range(1, 12).Select(i => (long)i), reports.reports.Select(r => r.Id - reports.reports[0].Id + 1));
            Assert.Equal(2, reports.reports[11].Winner);
        }

        [Fact]
        public void T19_AHeroSkillHitTakesWhatItsDataAndTheAttributesGive()
        {
            var battle = Hotfix.Battle.BattleManager.Instance;
            var hero = battle.characters.Find(c => c.cid == 142001);
            // The monster is 40 units away and not added to the battle, so only this direct hit
            // changes its hp.
            var monster = MonsterBeside(hero, 40);
            var skill = hero.puGong ?? hero.skills[0];
            // (basic value + attack x coefficient - defence), times 0.85 to 1.15; a critical hit doubles it, a headshot four times.
            double hit = skill.data.PhyBasicValue + hero.curAttrs[(int)Hotfix.Battle.AttrType.atk] * skill.data.Phy_XS * 0.0001 - monster.curAttrs[(int)Hotfix.Battle.AttrType.def];
            long hp = monster.hp;
            skill.DamageCalculations(monster, hero);
            long dealt = hp - monster.hp;
            // Passes if the damage dealt lies within one of the 0.85 to 1.15 band for 1, 2 or 4
            // times the hit; with 550 the normal band is 466 to 633.
            Assert.Contains(new[] { 1, 2, 4 }, times => dealt >= (long)(hit * times * 0.85) - 1 && dealt <= hit * times * 1.15 + 1);
            Assert.True(hit > 0);
            monster.Dispose();

            // An idle skill's cooldown runs down by one logic frame for each update.
            var idle = hero.skills.Find(s => !s.isExecuting);
            // A cooldown of 600 drops by exactly Helper.logicTime after one Update.
            idle.cd = 600;
            idle.Update();
            Assert.Equal(600 - Hotfix.Battle.Helper.logicTime, idle.cd);

            // A dead monster sinks and then leaves the battle.
            var dead = MonsterBeside(hero, 40);
            Hotfix.Battle.BattleManager.Instance.characters.Add(dead);
            // Death with no killer still removes the monster from the battle's characters.
            dead.SetDeath(null);
            Assert.True(Engine.RunUntil(() => !Hotfix.Battle.BattleManager.Instance.characters.Contains(dead), 10000));
        }

        [Fact]
        public void T20_ABuffHoldsItsEffectsForItsTotalTimeOfLogicFramesThenEnds()
        {
            var hero = Hotfix.Battle.BattleManager.Instance.characters.Find(c => c.cid == 142001);
            var data = new Hotfix.Battle.BuffData();
            // Buff config 1 at level 1; the buff object is taken from the pool and bound to the
            // hero.
            data.Init(Hotfix.Config.ConfigManager.Instance.Get<Hotfix.Config.BuffConfig>(1), 1);
            var buff = ObjectPoolManager.Take<Hotfix.Battle.Buff>();
            buff.Init(Hotfix.Battle.BattleManager.Instance.GetId(), hero, null, data, null);
            Engine.Init();
            hero.AddBuff(buff);
            // Adding it sets the hero's NotSkill effect to 1.
            Assert.Equal(1, hero.baseEffect[(int)Hotfix.Battle.BaseEffectType.NotSkill]);
            // Its one layer is its most.
            Assert.False(hero.IsCanAddBuff(data));

            // 3000 ms of 60 ms logic frames, each three engine frames long.
            int steps = 0;
            // Steps the engine one frame at a time until the buff is removed, with a cap of 1000
            // steps.
            for (; hero.buffs.Contains(buff) && steps < 1000; steps++)
                Engine.Step();
            // 3000 / 60 x 3 is 150 steps, so 147 to 153 are accepted; afterwards the NotSkill
            // effect is back at 0.
            Assert.InRange(steps, 3000 / 60 * 3 - 3, 3000 / 60 * 3 + 3);
            Assert.Equal(0, hero.baseEffect[(int)Hotfix.Battle.BaseEffectType.NotSkill]);
        }

        [Fact]
        public void T21_ABattleIsPausedResumedTheMoveSkillAndABoughtBombUsedAndQuitBackToTheCity()
        {
            client.Run("click BattleReportPanel/btn_close", "click MailPanel/btn_close", "click btn_ActivityPanel", "frames 2", "click btn_shop", "frames 2",
                "click ActivityShopPanel/ItemScrollView/RowItem/CommonItemElem(Clone)/btn_click#4", "frames 1", "click btn_use", "wait 1",
                "click ActivityShopPanel/btn_return", "click ActivityPanel/out_btn");
            // The fourth shop item bought here is the one counted under ZhadanSkillId.
            Assert.Equal(1, SystemManager.Get<KnapsackSystem>().GetItemToatlCount(Hotfix.Battle.PlayerInputManager.ZhadanSkillId));
            client.Run("click btn_enter", "frames 1", "click btn_battle");
            Assert.True(Engine.RunUntil(() => GameSceneManager.gameScene is BattleScene, 100000));
            var battle = Hotfix.Battle.BattleManager.Instance;
            // The level is 2 because T17 set CurLevelId to 2.
            Assert.Equal(2, battle.levelCf.Id);

            // The exit button pauses the battle and shows GamePausePanel, and btn_go resumes it.
            var text = client.Run("click btn_exit", "frames 1", "ui");
            Assert.True(battle.isPause);
            Assert.Contains("    GamePausePanel", text);
            client.Run("click btn_go", "frames 1");
            Assert.False(battle.isPause);

            // The move skill dashes the player's heroes the way their leader faces.
            var hero = Hotfix.Battle.PlayerInputManager.playerCharacter;
            // The living heroes and their positions, with the leader's facing, are taken before
            // the dash.
            var heroes = Hotfix.Battle.PlayerInputManager.characters.Where(c => !c.IsDeath).ToList();
            var from = heroes.Select(c => c.Position).ToList();
            var forward = hero.Forward;
            text = client.Run("click skill1");
            Assert.True(Engine.RunUntil(() => heroes.All(c => c.dash?.isDoing == true), 300));
            // The bomb count shows 1 while the dash runs.
            Assert.Contains("txt_zha \"1\"", client.Run("ui"));
            // Logs written during the dash are added to the text and must not mention
            // BuffEffectConfig.
            text += Client.Capture(() => Assert.True(Engine.RunUntil(() => heroes.All(c => !c.dash.isDoing) && !hero.IsDoingSkill(), 300)));
            Assert.DoesNotContain("BuffEffectConfig", text);
            // Each hero must have moved more than 3 units along the facing taken before the dash.
            Assert.All(heroes.Select((c, i) => UnityEngine.Vector3.Dot(c.Position - from[i], forward)), d => Assert.True(d > 3, d.ToString()));
            // The bomb skill uses the bought item: the count shows 0, the bag holds none and the
            // leader gains the active skill.
            var text2 = client.Run("click skill2", "wait 1", "ui");
            Assert.Contains("txt_zha \"0\"", text2);
            Assert.Equal(0, SystemManager.Get<KnapsackSystem>().GetItemToatlCount(Hotfix.Battle.PlayerInputManager.ZhadanSkillId));
            Assert.NotNull(hero.FindActiveSkillByGroup(Hotfix.Battle.PlayerInputManager.ZhadanSkillId));

            // Ending from the pause panel returns to the city and clears the hero data's battling
            // flag.
            client.Run("click btn_exit", "frames 1", "click btn_end");
            Assert.True(Engine.RunUntil(() => GameSceneManager.gameScene is CityScene, 100000));
            Assert.False(Hotfix.Game.localPlayer.heroData.IsBattling);
        }
    }
}
