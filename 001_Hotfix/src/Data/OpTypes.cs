/*
 * Operation codes sent in requests: the draw counts of the three lotteries, as enums whose None is
 * zero, and the mail actions, which are plain int constants because the mail request's Op is an
 * int.
 */
namespace Data
{
    /// <summary>神将抽奖 (C2G_TriggerActivityRequest.Op)</summary>
    public enum ChouSJType
    {
        None = 0,
        One = 1,
        Ten = 2,
    }

    /// <summary>武将抽奖 (C2G_ChouHeroRequest.Op)</summary>
    public enum ChouWJType
    {
        None = 0,
        One = 1,
        Ten = 2,
        GaoJIOne = 3,
        GaoJITen = 4,
    }

    /// <summary>技能抽奖</summary>
    public enum ChouSkillType
    {
        None = 0,
        One = 1,
        Ten = 2,
    }

    /// <summary>邮件操作 (C2S mail request Op, an int)</summary>
    public static class OpMailType
    {
        public const int OmLook = 1;
        public const int OmDeal = 2;
        public const int OmRemove = 3;
    }
}
