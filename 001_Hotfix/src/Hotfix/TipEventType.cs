/*
 * Kinds of tip event, numbered 0 to 2 in declaration order.
 */
namespace Hotfix
{
    public enum TipEventType
    {
        None,                   //通用事件
        PassCity,               //任何类型的城市通关事件
        TradeMove,              //商队移动
    }
}
