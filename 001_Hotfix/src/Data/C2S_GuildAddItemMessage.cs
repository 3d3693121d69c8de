/*
 * Describes a guild shop donation with four fields: Cid (1), Count (2), GuildId (3) and ShopId
 * (4), with only the guild id as int64. WriteTo emits them in field-number order and only when
 * non-zero. CalculateSize adds one tag byte plus the varint length for each written field.
 * MergeFrom maps each tag back to its field, and Disposer zeroes all four so a reused instance
 * encodes as empty.
 */
using Google.Protobuf;
namespace Data
{
  public class C2S_GuildAddItemMessage : IMessage
  {
    private int cid_;
    private int count_;
    private long guildId_;
    private int shopId_;
    public static MessageParser<C2S_GuildAddItemMessage> Parser { get { return _parser; } }
    public int Cid
    {
      get { return cid_; }
      set { cid_ = value; }
    }
    public int Count
    {
      get { return count_; }
      set { count_ = value; }
    }
    public long GuildId
    {
      get { return guildId_; }
      set { guildId_ = value; }
    }
    public int ShopId
    {
      get { return shopId_; }
      set { shopId_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      // Each tag is the field number shifted left three bits with wire type 0: 1 gives 8, 2 gives
      // 16, 3 gives 24 and 4 gives 32.
      if (Cid != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(Cid);
      }
      if (Count != 0)
      {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
      if (GuildId != 0L)
      {
        output.WriteRawTag(24);
        output.WriteInt64(GuildId);
      }
      if (ShopId != 0)
      {
        output.WriteRawTag(32);
        output.WriteInt32(ShopId);
      }
    }
    public int CalculateSize()
    {
      var size = 0;
      if (Cid != 0)
      {
        // Example: Cid 5, Count 1, GuildId 300 and ShopId 0 give 2 + 2 + 3 + 0 = 7 bytes.
        size += 1 + CodedOutputStream.ComputeInt32Size(Cid);
      }
      if (Count != 0)
      {
        size += 1 + CodedOutputStream.ComputeInt32Size(Count);
      }
      if (GuildId != 0L)
      {
        size += 1 + CodedOutputStream.ComputeInt64Size(GuildId);
      }
      if (ShopId != 0)
      {
        size += 1 + CodedOutputStream.ComputeInt32Size(ShopId);
      }
      return size;
    }
    public void Disposer()
    {
      cid_ = 0;
      count_ = 0;
      guildId_ = 0L;
      shopId_ = 0;
    }
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
          // Zero is never written, so a Count of 0 can't be told apart from an absent field when
          // read back.
          if(tag == 8)
          {
            Cid = input.ReadInt32();
          }
          else if(tag == 16)
          {
            Count = input.ReadInt32();
          }
          else if(tag == 24)
          {
            GuildId = input.ReadInt64();
          }
          else if(tag == 32)
          {
            ShopId = input.ReadInt32();
          }
          else
          {
            input.SkipLastField();
          }
      }
    }
    private static readonly MessageParser<C2S_GuildAddItemMessage> _parser = new MessageParser<C2S_GuildAddItemMessage>(() => (C2S_GuildAddItemMessage)MessagePool.Instance.Fetch(typeof(C2S_GuildAddItemMessage)));
  }
}
