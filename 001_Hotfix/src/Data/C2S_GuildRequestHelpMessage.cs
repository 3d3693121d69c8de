/*
 * Sends two ids, HuzhuId as field 1 and GuildId as field 2, both int64 varints. Each is written
 * only when non-zero, and CalculateSize mirrors those checks. MergeFrom accepts the fields in any
 * order and skips unknown ones. Disposer zeroes both so a reused instance starts from the omitted
 * default state.
 */
using Google.Protobuf;
namespace Data
{
  public class C2S_GuildRequestHelpMessage : IMessage
  {
    private long huzhuId_;
    private long guildId_;
    public static MessageParser<C2S_GuildRequestHelpMessage> Parser { get { return _parser; } }
    public long HuzhuId
    {
      get { return huzhuId_; }
      set { huzhuId_ = value; }
    }
    public long GuildId
    {
      get { return guildId_; }
      set { guildId_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      if (HuzhuId != 0L)
      {
        output.WriteRawTag(8);
        output.WriteInt64(HuzhuId);
      }
      if (GuildId != 0L)
      {
        output.WriteRawTag(16);
        output.WriteInt64(GuildId);
      }
    }
    public int CalculateSize()
    {
      var size = 0;
      if (HuzhuId != 0L)
      {
        // The tag costs 1 byte because tags below 128 fit in one varint byte; HuzhuId 300 needs 2
        // more, giving 3.
        size += 1 + CodedOutputStream.ComputeInt64Size(HuzhuId);
      }
      if (GuildId != 0L)
      {
        size += 1 + CodedOutputStream.ComputeInt64Size(GuildId);
      }
      return size;
    }
    public void Disposer()
    {
      huzhuId_ = 0L;
      guildId_ = 0L;
    }
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
          // A repeated tag overwrites the earlier value, and fields absent from the input keep
          // whatever the instance already held.
          if(tag == 8)
          {
            HuzhuId = input.ReadInt64();
          }
          else if(tag == 16)
          {
            GuildId = input.ReadInt64();
          }
          else
          {
            input.SkipLastField();
          }
      }
    }
    private static readonly MessageParser<C2S_GuildRequestHelpMessage> _parser = new MessageParser<C2S_GuildRequestHelpMessage>(() => (C2S_GuildRequestHelpMessage)MessagePool.Instance.Fetch(typeof(C2S_GuildRequestHelpMessage)));
  }
}
