/*
 * Reports a cleared level with LevelId (field 1) and LayerId (field 2) as int32 varints, plus an
 * optional nested BattleLevelRecord in field 3. The record is written, length-prefixed, only when
 * record_ is non-null, and CalculateSize counts that prefix through ComputeMessageSize. Disposer
 * passes any record to MessagePool.Instance.Recycle and drops the reference. MergeFrom builds a
 * record when none exists.
 */
using Google.Protobuf;
namespace Data
{
  public class C2G_PassLevelRequest : IMessage
  {
    private int levelId_;
    private int layerId_;
    private BattleLevelRecord record_;
    public static MessageParser<C2G_PassLevelRequest> Parser { get { return _parser; } }
    public int LevelId
    {
      get { return levelId_; }
      set { levelId_ = value; }
    }
    public int LayerId
    {
      get { return layerId_; }
      set { layerId_ = value; }
    }
    public BattleLevelRecord Record
    {
      get { return record_; }
      set { record_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      if (LevelId != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(LevelId);
      }
      if (LayerId != 0)
      {
        output.WriteRawTag(16);
        output.WriteInt32(LayerId);
      }
      if (record_ != null)
      {
        // Tag 26 is field 3 with wire type 2, so even a record whose own size is 0 still costs 2
        // bytes: the tag and a zero length.
        output.WriteRawTag(26);
        output.WriteMessage(Record);
      }
    }
    public int CalculateSize()
    {
      var size = 0;
      if (LevelId != 0)
      {
        size += 1 + CodedOutputStream.ComputeInt32Size(LevelId);
      }
      if (LayerId != 0)
      {
        size += 1 + CodedOutputStream.ComputeInt32Size(LayerId);
      }
      if (record_ != null)
      {
        // Example: LevelId 5, LayerId 2 and a 4-byte record give 2 + 2 + (1 + 1 + 4) = 10 bytes.
        size += 1 + CodedOutputStream.ComputeMessageSize(Record);
      }
      return size;
    }
    public void Disposer()
    {
      levelId_ = 0;
      layerId_ = 0;
      if(record_ != null)
      {
        MessagePool.Instance.Recycle(record_);
      }
      record_ = null;
    }
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
          if(tag == 8)
          {
            LevelId = input.ReadInt32();
          }
          else if(tag == 16)
          {
            LayerId = input.ReadInt32();
          }
          else if(tag == 26)
          {
            // A second field-3 entry merges into the record already there rather than replacing
            // it. A record created here comes from new, not from the pool.
            if(record_ == null)
            {
              record_ = new BattleLevelRecord();
            }
            input.ReadMessage(record_);
          }
          else
          {
            input.SkipLastField();
          }
      }
    }
    private static readonly MessageParser<C2G_PassLevelRequest> _parser = new MessageParser<C2G_PassLevelRequest>(() => (C2G_PassLevelRequest)MessagePool.Instance.Fetch(typeof(C2G_PassLevelRequest)));
  }
}
