/*
 * Returns a list of GuildStoreRecord entries as repeated field 1, plus an ErrorCode in field 2.
 * The list lives in records_, which is created with the object. It is written, sized, filled and
 * cleared through the shared _repeated_records_codec. ErrorCode follows the usual
 * write-if-non-zero rule. Disposer clears the list in place and zeroes the code.
 */
using Google.Protobuf;
namespace Data
{
  public class S2C_GetGuildShopRecordResponse : IMessage
  {
    private int errorCode_;
    public static MessageParser<S2C_GetGuildShopRecordResponse> Parser { get { return _parser; } }
    public Google.Protobuf.Collections.RepeatedField<GuildStoreRecord> Records
    {
      get { return records_; }
      set { records_ = value; }
    }
    public int ErrorCode
    {
      get { return errorCode_; }
      set { errorCode_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      // An empty list writes nothing; otherwise each record is written as tag 10 (field 1,
      // length-delimited wire type 2), then its length, then its bytes.
      records_.WriteTo(output, _repeated_records_codec);
      if (ErrorCode != 0)
      {
        output.WriteRawTag(16);
        output.WriteInt32(ErrorCode);
      }
    }
    public int CalculateSize()
    {
      var size = 0;
      size += records_.CalculateSize(_repeated_records_codec);
      if (ErrorCode != 0)
      {
        size += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      return size;
    }
    public void Disposer()
    {
      records_.Clear();
      errorCode_ = 0;
    }
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
          if(tag == 10)
          {
            // Each tag-10 entry appends one record, so records build up across entries and merges
            // rather than replacing the list.
            records_.AddEntriesFrom(input, _repeated_records_codec);
          }
          else if(tag == 16)
          {
            ErrorCode = input.ReadInt32();
          }
          else
          {
            input.SkipLastField();
          }
      }
    }
    private Google.Protobuf.Collections.RepeatedField<GuildStoreRecord> records_ = new Google.Protobuf.Collections.RepeatedField<GuildStoreRecord>();
    private static readonly FieldCodec<GuildStoreRecord> _repeated_records_codec = FieldCodec.ForMessage(10, GuildStoreRecord.Parser);
    private static readonly MessageParser<S2C_GetGuildShopRecordResponse> _parser = new MessageParser<S2C_GetGuildShopRecordResponse>(() => (S2C_GetGuildShopRecordResponse)MessagePool.Instance.Fetch(typeof(S2C_GetGuildShopRecordResponse)));
  }
}
