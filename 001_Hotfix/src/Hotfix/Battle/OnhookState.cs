namespace Hotfix.Battle 
{
    public enum OnhookState
    {
        Efficient,
        Height,         //高效
        Medium,         //中效
        General,        //普通
        Low,            //低效
        Sleep,          //挂机结束 死眠
    }

}
