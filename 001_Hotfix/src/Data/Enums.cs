/*
 * Room lifecycle states, skill trigger kinds and WuJiangState, whose non-zero values are single
 * bits: 1, 2 and 4.
 */
namespace Data
{
    public enum RoomState
    {
        RoomIdle = 0,
        RoomPrepare = 1,
        RoomRuning = 2,
        RoomEnd = 3
    }

    public enum SkillTrigger
    {
        None = 0,
        Born = 1
    }

    public enum WuJiangState
    {
        None = 0,
        Appoint = 1,
        ChuZheng = 2,
        ZhuFang = 4
    }
}
