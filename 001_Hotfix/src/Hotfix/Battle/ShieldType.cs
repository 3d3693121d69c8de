/*
 * Shield kinds with fixed codes 100 and 101, independent of member order.
 */
namespace Hotfix.Battle
{
    public enum ShieldType
    {
        TotalSupportDamage  = 100, //全介害
        OnceSupportDamage   = 101, //一刀介
    }
}
