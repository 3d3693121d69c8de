/*
 * Carries one guild id for a help action as protobuf field 2, an int64 varint with tag 16. WriteTo
 * and CalculateSize both skip a zero id, so the two stay in step. MergeFrom reads the same tag
 * back. Disposer restores the zero that makes the message encode as empty.
 */
using Google.Protobuf;
namespace Data
{
  public class C2S_GuildHelpMessage : IMessage
  {
    private long guildId_;
    public static MessageParser<C2S_GuildHelpMessage> Parser { get { return _parser; } }
    public long GuildId
    {
      get { return guildId_; }
      set { guildId_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      if (GuildId != 0L)
      {
        // Tag 16 is (2 << 3) | 0, field 2 with varint wire type; no field 1 is ever written.
        output.WriteRawTag(16);
        output.WriteInt64(GuildId);
      }
    }
    public int CalculateSize()
    {
      var size = 0;
      if (GuildId != 0L)
      {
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
    private static readonly MessageParser<C2S_GuildHelpMessage> _parser = new MessageParser<C2S_GuildHelpMessage>(() => (C2S_GuildHelpMessage)MessagePool.Instance.Fetch(typeof(C2S_GuildHelpMessage)));
  }
}
