namespace NetProto
{
    /// <summary>What happened to a guild mail's subject (Mail.Info.AcType).</summary>
    public enum ActionType
    {
        None = 0,
        Overdue = 1,
    }
}
