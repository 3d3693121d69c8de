using Data;
using System;
using UnityEngine;
// ReSharper disable ArrangeAccessorOwnerBody

namespace Hotfix.Battle
{
    public enum HeroPropertyType
    {
        None,
        Physics,
        Magic
    }

    public enum CharacterType
    {
        None = 0,
        Hero = 1,
        Monster = 2,
        Summon = 4,
        Trap = 8,
        Box = 16,
        Player = 32,
        Role = Player,
        Unknow = None,
    }

    public enum UseType
    {
        None,
        //目标
        Target,
        //方向 
        Dir,
        //位置
        Pos,
    }
    public enum SkillPropertyType
    {
        None,
        //伤害
        Damage,
        //治疗
        Cure,
        //特殊
        Lethal
    }

    public enum DamageType
    {
        CommonDamage,
        CritDamage,
        HeadShotDamage,
        CommonCure,
        Damage = CommonDamage,
        Therapy = CommonCure,
    }

    //确定目标相关
    public enum SelectCampType
    {
        None,
        Self = 1,
        Enemy = 2,
        Friend = 4,
        MySide = Self | Friend,
    }

    public enum AtkType
    {
        None,
        //单攻
        Single,
        //aoe
        AOE
    }

    public enum InjuredType
    {
        //普通伤害
        Common,
        //暴击
        Crit,
        //治疗
        Treatment,
        //召唤物吸血
        SummonAbsorb,
        //技能吸血
        SkillAbsorb,
    }

    public enum MonsterType
    {
        None,
        Common  = 1,
        JingYing  = 2,
        Boss = 4
    }

    //技能类型 消耗
    public enum SkillType
    {
        None,
        PuGong,
        Common,
        Ult,
        Skill = Common,
        YongQi = Ult,
    }

    public enum CastType
    {
        None,
        Cast,       //正常发射
        Scatter,    //散射    
        Multiple,   //连发    
        Divided,    //分裂
    }

    //触发方式
    public enum SkillTriggerType
    {
        None = 0,
        //主动施放技能
        Active,
        //自动施放技能
        Auto,
        //出生
        Born = 1 << 2,
        //死亡
        Die = 1 << 3,
        //击杀目标
        Kill = 1 << 4,
        //击杀友方
        FriendKilled = 1 << 5,
        //死后
        AfterDie = 1 << 6,
        Talent = 1 << 7,
        Normal = Active,
        
        Max = 65,
    }

    public enum TriggerSkillResult
    {
        Success,            //成功否则为失败的理由
        NotUseSkill,        //技能禁用
        NotUsePuGong,       //普工禁用
        CD,                 //CD
        NotBlue,            //蓝量不足
        NotAnger,           //怒气不足
        NotExistSummon,     //没有召唤物
        NotSeat,            //位置
        NotTarget,
        TargetNotFit,
        DoingSkill,
        Fail,
        NotNearAtk,         //非近战攻击
        NotUsePassivitySkill,
        HitFly,
        NotAtkRange,
        LimitCount,
    }

    public enum State
    {
        Idle,
        Move,
        Atk,
        Death,
    }

    //能量类型
    public enum EnergyType
    {
        None,
        //蓝
        Mp,
        //怒气
        Anger,
        //血
        Hp
    }

    //位移类型
    public enum DisplacementType
    {
        None,
        //击飞
        HitFly,
        //冲撞、击退
        HitBack,
        Up = HitFly,
        Back = HitBack,
    }



    //目标选取条件
    public enum TargetConditionType
    {
        //距离最小的
        Nearest,
        //随意一个
        Random,
        //最小血量
        MinHP,
        //最大血量
        MaxHP,
        //尸体
        Death,
        Max
    }

    //冲锋类型
    public enum DashType
    {
        None,
        //目标类型冲锋
        Target,
        //目标向冲锋
        Pos,
        //方向
        Direction,
        // 目标位置
        OriginalPos,
    }

    //区域类型
    public enum AreaShape
    {
        None,
        //全部
        All,
        //圆
        Circular,
        //矩形
        Rectangle,
        //扇形
        Sector,
    }
    
    //身体部位
    public enum BodyPart
    {
        None,
        Bottom,
        Body,
        Head,
        Gun,
        BodyPoint = Body,
        Max
    }


    //Buff属性提升类型
    public enum AttrType
    {
        None,
        //Hp
        Hp,
        //Atk
        Atk,
        //Defense
        Defense,
        //AtkSpeed
        AtkSpeed,
        //SkillCD
        SkillCD,
        // Speed
        Speed,
        // 暴击率
        crit_gl,
        // 爆头概率
        Headshot_gl,
        // 缩放比例
        Scale,
        // 子弹缩放比例
        BulletScale,
        // 射击范围
        ShootRange,
        // 爆头致死概率
        Headshot_kill_gl,
        // 中毒触发几率
        PoisonBuff_JS,
        // 点燃触发几率
        FireBuff_JS,
        //金币增幅
        GoldProfit,
        Max,
        // Older names that callers use; the attribute arrays hold Max entries.
        MaxPro = Max,
        Critical = Scale,
        ReducePhysicsDamage = None,
        ReduceMagicDamage = None,
        Force = Atk,
        atk = Atk,
        def = Defense,
        attackDelay = AtkSpeed,
        skillCD = SkillCD,
        range = ShootRange,
        CritRate = crit_gl,
        criticalHitChance = crit_gl,
        Headshot = Headshot_gl,
        explosiveChance = Headshot_gl,
        executeChance = Headshot_kill_gl
    }

    //叠加类型
    public enum OverlayType
    {
        //总是添加
        Always,
        //跳过
        Skip,
        //替换
        Replace,
        //重置跳动时间
        ResetTime,
    }

    public enum TriggerPhaseType
    {
        Hit,
        Start,
    }
}
