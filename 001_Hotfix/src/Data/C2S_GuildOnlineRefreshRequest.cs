/*
 * Asks for a guild online refresh with one field, GuildId, sent as protobuf field 2 (tag 16, int64
 * varint) and left out when it is zero. CalculateSize, WriteTo and MergeFrom all use that same
 * tag, and Disposer resets the id to zero for reuse.
 */
using Google.Protobuf;
namespace Data
{
  public class C2S_GuildOnlineRefreshRequest : IMessage
  {
    private long guildId_;
    public static MessageParser<C2S_GuildOnlineRefreshRequest> Parser { get { return _parser; } }
    public long GuildId
    {
      get { return guildId_; }
      set { guildId_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      if (GuildId != 0L)
      {
        output.WriteRawTag(16);
        output.WriteInt64(GuildId);
      }
    }
    public int CalculateSize()
    {
      var size = 0;
      if (GuildId != 0L)
      {
        // With an id of 0 nothing is counted, and the whole message is then zero bytes long.
        size += 1 + CodedOutputStream.ComputeInt64Size(GuildId);
      }
      return size;
    }
    public void Disposer()
    {
      guildId_ = 0L;
    }
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
          if(tag == 16)
          {
            GuildId = input.ReadInt64();
          }
          else
          {
            input.SkipLastField();
          }
      }
    }
    private static readonly MessageParser<C2S_GuildOnlineRefreshRequest> _parser = new MessageParser<C2S_GuildOnlineRefreshRequest>(() => (C2S_GuildOnlineRefreshRequest)MessagePool.Instance.Fetch(typeof(C2S_GuildOnlineRefreshRequest)));
  }
}
