/*
 * Shared numeric codes for game data: activity, sorting, attribute, building, battle, chat, item,
 * mail, task and other kinds. Many of these values are stored or compared as plain integers, as
 * with AttributeType ids in the battle loot list, so each number must stay fixed. Several enums
 * leave gaps or rely on implicit numbering after an explicit value.
 */
namespace Data
{
    //活动状态
    public enum ActivityState
    {
        Close = 0,
        Open = 1,
        Run = 2,
    }

    public enum ActivityType
    {
        ActivityNone = 0,
        SignIn = 1,
        ShenJiang = 2,
        PaoShang = 3,
        WarJiJie = 4,
        OutputDes = 5,
    }

    //排序类型
    public enum SortType
    {
        None = 0,
        Power = 91,
        Kill = 92,
        CastleLv = 93,
        PlayerLv = 94
    }

    public enum AttrOp
    {
        None = 0,
        AddOp = 1,
        DelOp = 2,
        SetOp = 3,
        GetVal = 4
    }

    /// <summary>
    /// Battle loot lists store these ids as ints, and Gold entries are summed as the level's gold.
    /// </summary>
    public enum AttributeType
    {
        AttrNone = 0,
        Attack = 1,
        Defense = 2,
        Hp = 3,
        AtkSpeed = 4,
        AtkDistance = 5,
        Speed = 6,
        Weight = 7,
        AddDamage = 8,
        DelDamage = 9,
        DelDefense = 10,
        Aoedamage = 11,
        Ndamage = 12,
        Exp = 101,
        /// <summary>
        /// Gold, Diamond and TiLi follow Exp implicitly, as 102, 103 and 104.
        /// </summary>
        Gold,
        Diamond,
        TiLi,
        LivenessTask = 111,
        Level = 112,//user level                                                         
        AttrFood = 113,
        /// <summary>
        /// Wood, Tie, Yin and Jin continue implicitly from AttrFood as 114 to 117.
        /// </summary>
        Wood,            //木头 
        Tie,             //铁矿     
        Yin,             //银矿 
        Jin,
        LivenessActivity = 118,
        XunLianSpeed = 119,
        XunLianCount = 120,
        XianJinSpeed = 121,
        KeJiSpeed = 122,
        ChanLiang = 123,
        CangKuLimit = 124,
        SbhuiFuSpeed = 125,
        ChuBingLimit = 126,
        TeamBingLimit = 127,
        WoodChanLiang = 128,
        LiangChanLiang = 129,
        AttributeTieChanLiang = 130,
        AttributeYinChanLiang = 131,
        Vip = 132,
        /// <summary>
        /// The B and F resource codes add 100 and 200 to the base codes; for example, BFood 213 is
        /// AttrFood 113 plus 100.
        /// </summary>
        BFood = 213,
        BWood = 214,
        BTie = 215,
        BYin = 216,
        FFood = 313,
        FWood = 314,
        FTie = 315,
        FYin = 316,
        Count = 1001,
        PriceLv = 1003,
        BuyCount = 1004,
        Price = 1007,
        TempCount = 1010,
        BeibaoSize = 1011,
        BlockId = 1012, //building block
        Time = 1013,//物品获得时间
        ConfigId = 1014,
        BuildingLevel = 1015,
        AttrBuildTask = 1016,
        AutoTime = 1017,//自动生产时间
        AutoCache = 1018,
        ExtraQueue = 1019,
        AttributeBuildingState = 1020,
        BuildTime = 1021,
        CommunityTaskOp = 1022,
        BadCount = 1023,
        HeroFree = 1024,
        SkillFree = 1025,
        DayRefresh = 1026,
        HeroFreeTime = 1027,
        SkillFreeTime = 1028,
        UserId = 1029,
        SkillId = 1030,
        Star = 1031,
        SeatIndex = 1032,
        HeroId = 1033,
		State = 1034,
		SkillLv = 1035,
		SkillExp = 1036,
		ZhuFangHero = 1037,
		ActiveGroup=1038,
		SkillPoint=1039,
		PsBuyCount=1040,
		GoodsTotal=1041,
		TiLiRefreshTime=1042,
		CastleLv=1043,
		CommunityTime=1044,
		WarPower=1045,
		GuildId=1046,
		LeaveGuildTime=1047,
		Name=1048,
		/// <summary>
		/// The numbering jumps from 1048 to 1059, so 1049 to 1058 have no member.
		/// </summary>
		ClearGuildFtask=1059,
		ClearGuildPtask=1060,
		GuildFtask=1061,
		GuildPtask=1062,
		GuildAction=1063,
		GuildHuoYue=1064,
		GuildHelpMember=1065,
		GuildHelp=1066,
		GuildShopItem=1067,
		GuildGx=1068,
        GuildFr=1069,
		GuildName=1070,
		GuildMemberCount=1071,
        /// <summary>
        /// LevelId starts another implicit run: LayerId is 1073, IsPass 1074, and so on up to
        /// ChipBoxCount at 1080.
        /// </summary>
        LevelId = 1072,
        LayerId,
        IsPass,
        DiamondBoxTime,
        DiamondBoxCount,
        GoldBoxTime,
        GoldBoxCount,
        ChipBoxTime,
        ChipBoxCount
    }

    public enum BuildingState
    {
        None = 0,
        Build = 1,
        Upgrade = 2,
        Remove = 3,
    }

    /// <summary>
    /// Every non-zero value is a single bit, so values can be OR-ed together; for example,
    /// GongCheng | AtkMonster is 5.
    /// </summary>
    public enum BattleType
    {
        None = 0,
        GongCheng = 1,
        ZiYu = 2,
        AtkMonster = 4,
        PaoShang = 8
    }

    //内建buff类型
    public enum BuffType
    {
        None = 0,
        ChangeAttr = 2001,//属性类
        AtkTargetAddDamage=2002,//增加对攻击目标伤害
        FirstLockTarget=2003,//锁定首个目标
    };

    //汇报类型
    public enum ReportType
    {
        None = 0,
        Battle = 1,
        ZhenCha = 2,
    }

    public enum BuildTaskType
    {
        None = 0,
        Upgrade = 1,
        Build = 2,
        BuildTaskOutput = 3,
        BuildTaskCure = 4,
        BuildTaskJinSheng = 5,
        BuildTaskKeJiUpgrade = 6,
    }

    /// <summary>
    /// The ids run from 112001 to 112026 with no gaps, in the order listed.
    /// </summary>
    public enum BuildingType
    {
        None = 0,
        Castle = 112001,
        Wall = 112002,
        School = 112003,
        Jianta = 112004,
        QiDao = 112005,
        FengHuoTai = 112006,
        Cangku = 112007,
        JiaoYi = 112008,
        ZhanZheng = 112009,
        YanJiu = 112010,
        WaiJiao = 112011,
        BuBing = 112012,
        QiBing = 112013,
        GongBing = 112014,
        CheBing = 112015,
        XianJing = 112016,
        ZhengBing = 112017,
        YiGuan = 112018,
        NongTian = 112019,
        FaMu = 112020,
        TieKuang = 112021,
        YinKuang = 112022,
        JuXianGe = 112023,
        YunYou = 112024,
        DianJiang = 112025,
        ShuiChe = 112026,

    }

    public enum CharacterCategory
    {
        None = 0,
        Hero = 1,
        Soldiers = 100,
        Trap = 200,
    }

    /// <summary>
    /// The types are grouped by their tens digit in pairs, 10–11, 20–21, 30–31 and 40–41, with
    /// three more at 110, 120 and 130.
    /// </summary>
    public enum CharacterType
    {
        None = 0,
        Hero = 1,
        BuBing = 10,
        DunBing = 11,
        GongBing = 20,
        NuBing = 21,
        JinZhanQi = 30,
        SheQiShou = 31,
        GongChengChe = 40,
        TouShiChe = 41,
        HuoJian = 110,
        LuoShi = 120,
        GunMu = 130
    }

    //聊天渠道
    public enum ChatChannel
    {
        None = 0,
        CityChat = 1,
        WorldChat = 2,
        GuildChat = 4,
        SystemChat = 8,
        // ChatManager keeps every channel's lines under CrossChat; the panels ask for them as None.
        CrossChat = None
    }

    //条件类型枚举
    public enum ConditionType
    {
        ConditionNone = 0,
        ItemCount = 1,            //需要指定物品的数量达到目标值
        PlayerLevel = 6,          //需要玩家的等级达到目标值
        UseFood = 13,             //使用食物查看
        ConditionMax = 200,
    }

    /// <summary>
    /// Here SpeedUp is 2, but in ConsumableType it is 1, so the two enums cannot be swapped as
    /// integers.
    /// </summary>
    public enum ConsumableFunc
    {
        None = 0,
        TiLi = 1,
        SpeedUp = 2,
    };

    public enum ConsumableType
    {
        None = 0,
        SpeedUp = 1,
        SelectSpeedUpBox=2,
        Skill = 3,
    };

    public enum DataSource
    {
        None = 0,
        SourcePlayer = 1,
        SourceCity = 2
    }

    /// <summary>
    /// The codes are grouped by hundreds: limits below 10, then 1001–1006, 1101–1105, 1201–1206,
    /// 1301–1308 and 1401–1427.
    /// </summary>
    public enum EffectType
    {
        None = 0,
        ZaoBingLimit = 2,
        ShangBingLimit = 3,
        CangKuProtect = 4,
        YunLiangBing = 5,
        ChengFangVal = 6,
        XianJingLimit = 7,
        TroopLimit = 8,
        OneTroopLimit = 9,
        ZaoBingSuDu = 1001,
        NongTianChanLiang = 1003,
        MuTouChanLiang = 1004,
        TieChanLiang = 1005,
        YinChanLiang = 1006,
        MuTouCaiJi = 1101,//木头采集
        NongTianCaiJi = 1102,
        TieCaiJi = 1103,
        YinCaiJi = 1104,
        GoldCaiJi = 1105,
        TroopLoad = 1201,
        TroopSpeedMonster = 1202,
        TiLiRestoreSpeed = 1203,
        BuildingBuildSpeed = 1204,
        ShangBingRestoreSpeed = 1205,
        TroopCostLiang = 1206,
        ShouChengAttack = 1301,
        ShouChengDefense = 1302,
        XianJingAttack = 1303,
        HuoJiangAttackQiBing = 1304,
        LuoShiAttackBuBing = 1305,
        GunMuAttackGongBing = 1306,
        XianJingBuildSpeed = 1307,
        TroopToShangBingPlayer = 1308,
        /// <summary>
        /// Attack 1401–1408, Defense 1410–1417 and Hp 1420–1427 list the same eight unit kinds in
        /// the same order, so Defense is Attack plus 9 and Hp is Attack plus 19 for each kind.
        /// </summary>
        DunBingAttack = 1401,
        QianBingAttack = 1402,
        GongBingAttack = 1403,
        NuBingAttack = 1404,
        JinZhanQiAttack = 1405,
        SheShouQiAttack = 1406,
        TouShiCheAttack = 1407,
        GongChengCheAttack = 1408,
        DunBingDefense = 1410,
        QianBingDefense = 1411,
        GongBingDefense = 1412,
        NuBingDefense = 1413,
        JinZhanQiDefense = 1414,
        SheShouQiDefense = 1415,
        TouShiCheDefense = 1416,
        GongChengCheDefense = 1417,
        TroopSpeed = 1419,
        DunBingHp = 1420,
        QianBingHp = 1421,
        GongBingHp = 1422,
        NuBingHp = 1423,
        JinZhanQiHp = 1424,
        SheShouQiHp = 1425,
        TouShiCheHp = 1426,
        GongChengCheHp = 1427,
    }

    public enum FieldObjAction
    {
        None = 0,
        AtkMonster = 1,
        ZhanLingJuDian = 2,
        CaiJiRes = 3,
        PaoShangDeal = 4,
        AtkPlayerCity = 5
    }

    public enum FieldObjState
    {
        None = 0,
        Move = 1,
        Idle = 2,
        Battle = 3,
        Death = 4,
        Deal = 5,
        CaiJi = 6,
        Normal = 0
    }

    /// <summary>
    /// 7 has no member, and HideMonster at 11 follows PaoShangCity at 10.
    /// </summary>
    public enum FieldObjType
    {
        None = 0,
        Player = 1,
        TradeTeam = 2,
        Monster = 3,
        Army = 4,
        FieldCity = 5,
        FieldNpcCity = 6,
        JuDian = 8,
        Res = 9,
        PaoShangCity = 10,
        HideMonster = 11
    }

    public enum GmDataType
    {
        None = 0,
        //记录
        AdsClick = 1,//视频广告
        /// <summary>
        /// Everything after AdsClick counts on implicitly, from GoldOutput at 2 to LevelChallenge
        /// at 13, so inserting a member shifts every later code.
        /// </summary>
        GoldOutput,
        GoldCost,
        ZsOutput,//钻石
        ZsCost,
        ZsBoxOpen,
        GoldBoxOpen,
        ChipBoxOpen,
        HeroUnlock,
        HeroLv,//英雄等级
        ChipOutput,
        ChipCost,

        LevelChallenge,//关卡挑战
    }

    //公会职位
    public enum GuildJobType
    {
        None = 0,
        Leader = 1000,
        Guan5 = 550,
        Si = 400,
        San = 300,
        Er = 200,
        Yi = 100,
        Initial = 0,
    }

    //公会操作类型
    public enum GuildOpType
    {
        /// <summary>
        /// ModifyName to BuhuoShopItem count implicitly from 1 to 11, and Max is 12, one past the
        /// last operation.
        /// </summary>
        None = 0,
        ModifyName,
        ModifyDes,
        Delete,
        Transfer,
        KickOut,
        Leave,
        ModifyCondition,
        Appoint,
        Offline,
        SendTask,
        BuhuoShopItem,
        Max,
    }

    public enum ItemType
    {
        ItNone = 0,
        ItAttr = 1,
        ItCaiLiao = 2,
        ItBaoWu = 3,
        ItEquip = 4,
        ItFuShi = 5,
        ItLiWu = 6,
        ItGoods = 7,
        ItFood = 8,
        ItBox = 9,
        ItNpc = 10,
        ItKey = 11,
        ItBuild = 12,
        ItTechnology = 13,
        ItSkill = 14,
        ItHero = 15,
        ItPlayerSkill = 16,
        ItActivityShop = 17,
        ItTalent = 18,
        ItSpecial = 19,
        ItSoul = 20,
        ItPifu = 21,
        ItChip = 22,
        ItSkillChip = 24,
        ItHeroChip = 25
    }

    public enum LevelType
    {
        None = 0,
        Monster = 1,
        Res = 2,
		JuDian=3,
        HideMonster = 4,
    }

    //邮件状态
    public enum MailState
    {
        None = 0,
        MailLook = 1,//邮件状态  已查看
        MailDeal = 2,//邮件状态  已领取
        MailUnLook = 0,
        NotRead = 0,
    }

    public enum MailType
    {
        None = 0,
        GuildMail = 1201,//公会  
        SystemMail = 1202,//系统
        ActivityMail = 1203,//活动
        ResGainMail = 1204,
        BattleMail = 1205
    }

    /// <summary>
    /// 地图触发事件类型
    /// </summary>
    public enum MapTriggerEvent
    {
        /// <summary>
        /// No value is explicit here, so PassCity is 0 and BattleResult is 7.
        /// </summary>
        PassCity,
        SpeedUpStart,
        SpeedUpEnd,
        StartPortal,
        BackCity,
        LeaveCity,
        MeetJieFei,
        BattleResult
    }

    public enum NextActionType
    {
        None = 0,
        GoHome = 1,
        CaiJi = 2,
        Move = 3,
        Deal = 4
    }

    public enum NodeType
    {
        None = 0,
        Node = 1,
        Village = 2,
        City = 3,
        CopyCity = 4,
        Portal = 5
    }

    //刷新类型
    public enum RefreshType
    {
        /// <summary>
        /// The codes run from 0 to 10 without gaps.
        /// </summary>
        RefreshNone = 0,
        GoodsRefresh = 1,
        TempBeibaoRefresh = 2,
        BuildTaskRefresh = 3,
        AutoOutputRefresh = 4,
        ExtraBuildQueueRefresh = 5,
        CommunityTaskRefresh = 6,
        EverydayRefresh = 7,
        ActivityShopRefresh = 8,//活动商店刷新
        TiliRefresh = 9,
        GuildTaskRefresh = 10
    }

    public enum ResOpType
    {
        None = 0,
        Cost = 1,
        Enoght = 2,
        Gm = 3,
        GetVal = 4,
        Add = 5
    }

    //任务类型
    public enum TaskType
    {
        None = 0,
        Guild = 1,
    }

    //任务状态
    public enum TaskState
    {
        /// <summary>
        /// Every non-zero state is a single bit (1, 2, 4, 8), and TaskNot is 0.
        /// </summary>
        TaskNot = 0,
        TaskNotAccept = 1,
        TaskDoing = 2,
        TaskFinish = 4,
        TaskEnd = 8
    }

}
