using UnityEngine;
namespace Hotfix.Battle 
{
    public enum BaseEffectType
    {
        None,
        //禁止释放技能
        NotSkill,
        //禁止释放普通攻击
        NotPuGong,
        // 禁止切换动作
        NotAniamtion,
        // 禁止被选中
        NotBeSelected,
        // 禁止受到魔法伤害
        NotMagicDamage,
        // 禁止受到物理伤害
        NotPhysicsDamage,
        // 禁止移动
        NotMove,
        // 锁定朝向
        LockTarget,
        // 禁止接受负面效果
        NotNegativeEffect,
        // 禁止被位移
        NotPassiveDisplacement,
        //禁止游戏对象
        NotNavMeshAgent,
        //禁止位移
        NotDisplacement,
        //禁止所有buff模块内容
        NotBuff,
        //禁止接受buff伤害
        NotBuffDamage,
        Max,
        // Older names that callers use; baseEffect holds Max entries.
        // 不被击飞, 霸体
        NotHitFly = NotPassiveDisplacement,
        SuperArmor = NotPassiveDisplacement,
        // 无敌
        Unbreakable = NotBeSelected,
    }

    /// <summary>
    /// buff异常状态
    /// </summary>
    public enum BuffEffectType
    {
        None,
        //沉默
        Silence,
        //冰冻
        Frozen,
        //眩晕
        Vertigo,
        //嘲讽
        Sarcasm,
        //被动位移
        PassiveDisplacement,     
        //主动位移
        Displacement,
    }
}
