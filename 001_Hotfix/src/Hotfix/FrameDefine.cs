namespace Hotfix
{
    public enum FrameState
    {
        Loading,        //加载中
        Close,            //关闭
        Show,             //显示
        Destroy,          //销毁
    }

    public enum FrameType
    {
        None = 0,

        #region 信息提示
        HoverPanel = 501,       //悬浮提示
        BuildingFuncPanel = 502,    //建筑功能
        FieldFuncPanel = 503,    //野外功能
        #endregion

        #region 主界面
        Layer_1 = 1000,
        #endregion
        #region 二级面板
        Layer_2 = 2000,
        MainPanel   = 2501, //主界面
        LoginPanel  = 2502, //登录界面
        BattlePanel = 2503, //战斗界面
        #endregion
        #region 三级面板
        Layer_3 = 3000,
        YoukePanel = 3001, //游客
        AwardPanel = 3002, //奖励
        GoToBattlePanel = 3003, //前往战斗
        BattleResultPanel = 3004, //战报
        HeroDetailPanel = 3005, //武将详情
        LayerTalentSelelctPanel = 3006, //天赋选择界面
        LayerPausePanel = 3007, //暂停界面
        GoOnRecordBattlePanel = 3008, //放弃本次战斗记录
        GamePausePanel = 3009, //全局暂停
        RegisterPanel = 3010, //注册界面
        ConfirmBuyPanel = 3011, //确认购买界面
        SelectAreaPanel = 3012, //选区面板
        CreateCharacterPanel = 3013, //创建角色
        #endregion
        #region 提示
        TipsText = 3501, //快捷提示       
        #endregion
        #region 四级面板
        QuickBuyPanel = 3502, //快速购买
        TaskPanel = 3503, //任务
        GiftBagPanel = 3504, //礼包
        SignInPanel = 3505, //每日签到
        BuQianPanel = 3506, //补签
        KnapsackPanel = 3507, //背包
        GoodsDealRecordPanel = 3508, //历史交易界面
        MailPanel = 3509, //邮件
        ChouAwardPanel = 3510, //抽奖
        ChouSwitchSJPanel = 3511, //抽奖切换神将
        ChouAwardPoolPanel = 3512, //抽奖奖池
        BattleReportPanel = 3513, //战报
        BattleReportDetailPanel = 3514, //战报详情
        PlayerSortPanel = 3515, //玩家排行
        ActivityShopPanel = 3516,//活动商店
        ActivityPanel = 3517,//活动
        ItemTipPanel = 3518,//物品tips
        SelectAddUpBoxPanel = 3519,  //加速盒子选择
        GuildListPanel = 3520, //帮会列表
        GuildCreatePanel = 3521, //帮会创建
        GuildSimplePanel = 3522, //简基本帮会信息
        GuildPanel = 3523, //帮会界面
        GuildMumPanel = 3524, //帮会成员
        GuildSetPanel = 3525, //帮会设置
        GuildLimitPanel = 3526, //职位权限
        GuildTaskPanel = 3527, //帮会任务
        GuildfuzhuPanel = 3528, //帮助
        GuildShopRecordPanel = 3529, //兑换记录
        #endregion
        #region 五级面板
        Layer_4 = 4000,
        ChatPanel = 4001, //聊天界面
        #endregion
        #region 最顶部面板
        Layer_5 = 5000,
        LoadingPanel = 5001, //加载界面
        StoryPanel = 5002, //剧情界面
        ReconnectTipPanel = 5003, //断线重连
        MessagePanel = 5004, //客户端mesage
        GuidancePanel = 5005, //新手引导
        #endregion
        #region 语句框
        Layer_6 = 6000,
        HintPanel       = 6001, //语句框
        #endregion
        #region 底部
        Layer_7 = 7000,
        #endregion
        #region 基础界面
        Layer_8 = 8000,
        TopAssetPanel        = 8001, //顶部资源界面
        BottomChatPanel      = 8002,  //底部聊天面版
        TalkPanel            =  8003, //提示字
        ObjTipPanel          =  8004, //提示物的介绍
        HeroPanel            =  8005, //武将界面
        LevelPanel           =  8006,
        ShopPanel            =  8007,
        #endregion
    }


    public enum ShowLayer
    {
        Layer_1,
        Layer_2,
        Layer_3,
        Layer_4,
        Layer_5,
        Layer_6,
        Layer_7,
        Layer_8,
        Layer_None,
    }
}
