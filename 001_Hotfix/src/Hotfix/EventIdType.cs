namespace Hotfix
{
    public enum EventIdType
	{
        None,
        EnterScene,                     //进入场景
        OuterSessionDisconnect,         //外部会话断开
        FieldObjRefresh,                //刷新野外对象
        FieldObjCreate,                 //野外对象新建
        FieldObjDelete,                 //野外对象删除
        FieldObjSelect,                 //野外对象选中
        FieldObjCancleSelect,           //野外对象取消选中
        FieldTeamInfoChange,            //队伍信息改变
        PlayerBaseInfoChange,           //角色基础信息改变
        PlayerAssetChange,              //角色资源改变
        ShowAssetChange,                //角色显示资源改变
        GoldChange,                     //当前金币
        PlayerItemChange,               //角色物品改变   
        EveryDayBoxChange,              //签到每日宝箱改变
        ShowChatInfo,                   //底部导航栏显示聊天
        TipEventRefresh,                //刷新提示
        LeaveField,                     //离开野外地图
        CityGoodsChange,                //城镇物资改变
        GoodsChange,                    //随身物资改变
        BeibaoSizeChange,               //背包非堆叠物品改变
        MailChange,                     //邮件改变
        ActivityRefresh,                //活动信息修改
        ActivityRecordRefresh,          //可领取奖励的活动刷新
        ReportRefresh,                  //战报查看状态刷新
        GuildBaseInfoRefresh,           //帮会基本信息
        GuildMemberRefresh,             //帮会成员信息
        GuildLocalMemberRefresh,        //帮会本地成员信息
        DeleteGuild,                    //退出帮会
        TaskRefresh,                    //任务信息刷新
        GuildPoolTaskRefresh,           //帮会任务池刷新
        GuildFaBuTaskRefresh,           //帮会发布中的任务
        GuildHuZhuRefresh,              //帮助刷新
        GuildShopItemRefresh,           //商店物品兑换
        HpDel,                          //血量值
        HpAdd,                          //血量值
        HpRefresh,                      //血量值
        StarRefresh,                    //星级刷新
        DeleteCharacter,                //删除角色
        CreateCharacter,                //创建角色
        AngleChange,                    //陀螺仪角度改变
        BattleHeroChange,               //上阵武将改变
        HeroChange,                     //武将改变
        HeroChipChange,                 //武将碎片改变
        LevelChange,                    //关卡进度改变
        LevelGoldChange,                //等级进度改变
        Max,
    }
}
