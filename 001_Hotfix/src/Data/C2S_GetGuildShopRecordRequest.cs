/*
 * Asks for a guild shop's records by ShopId (field 1, int32 varint) and GuildId (field 2, int64
 * varint). WriteTo writes each only when non-zero, and CalculateSize counts exactly the same
 * fields, so the size it returns matches the bytes written. MergeFrom reads them back in any order
 * and skips unknown tags. Disposer zeroes both.
 */
using Google.Protobuf;
namespace Data
{
  public class C2S_GetGuildShopRecordRequest : IMessage
  {
    private int shopId_;
    private long guildId_;
    public static MessageParser<C2S_GetGuildShopRecordRequest> Parser { get { return _parser; } }
    public int ShopId
    {
      get { return shopId_; }
      set { shopId_ = value; }
    }
    public long GuildId
    {
      get { return guildId_; }
      set { guildId_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      if (ShopId != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(ShopId);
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
      if (ShopId != 0)
      {
        // Int32 is written as a varint, so ShopId 1 costs 1 + 1 = 2 bytes, while a negative ShopId
        // is sign-extended to ten bytes and costs 11.
        size += 1 + CodedOutputStream.ComputeInt32Size(ShopId);
      }
      if (GuildId != 0L)
      {
        size += 1 + CodedOutputStream.ComputeInt64Size(GuildId);
      }
      return size;
    }
    public void Disposer()
    {
      shopId_ = 0;
      guildId_ = 0L;
    }
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
          if(tag == 8)
          {
            ShopId = input.ReadInt32();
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
    private static readonly MessageParser<C2S_GetGuildShopRecordRequest> _parser = new MessageParser<C2S_GetGuildShopRecordRequest>(() => (C2S_GetGuildShopRecordRequest)MessagePool.Instance.Fetch(typeof(C2S_GetGuildShopRecordRequest)));
  }
}
