/*
 * Distinguishes a manual skill use from automatic operation.
 */
namespace Hotfix.Battle
{  
    public enum OpType   
    {
        UseSkill,
        Auto
    }
}
