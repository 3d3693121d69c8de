/*
 * Defines battle mode, progress stage and source kind; BattleType starts at 1, so 0 matches no
 * mode, and the source codes 4 and 6 are set explicitly.
 */
namespace Hotfix.Battle
{
    
    public enum BattleType
    {
        PvE = 1,
        PvP = 2,
        TeamPvE = 3,
        TeamPvP = 4,
    }
    
    public enum BattleProgress
    {
        None,
        WaitEnter,       //等待进场
        DoBattle,        //进入战斗 
        Idle,            //空闲
        BattleEnd,       //战斗结束 
      
    }

    public enum BattleSourceType
    {
        None,
        BattleID = 4,
        OnHook = 6,
    }
}
