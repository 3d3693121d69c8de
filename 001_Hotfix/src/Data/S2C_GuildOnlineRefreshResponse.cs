/*
 * Carries the refresh result: ErrorCode as field 2 (tag 16, int32) and Time as field 3 (tag 24,
 * int64), with no field 1. Both are written only when non-zero. MergeFrom leaves absent fields
 * untouched, so an ErrorCode of 0 reads back as 0 only if the instance already held 0. Disposer
 * makes sure of that by zeroing both fields.
 */
using Google.Protobuf;
namespace Data
{
  public class S2C_GuildOnlineRefreshResponse : IMessage
  {
    private int errorCode_;
    private long time_;
    public static MessageParser<S2C_GuildOnlineRefreshResponse> Parser { get { return _parser; } }
    public int ErrorCode
    {
      get { return errorCode_; }
      set { errorCode_ = value; }
    }
    public long Time
    {
      get { return time_; }
      set { time_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      if (ErrorCode != 0)
      {
        output.WriteRawTag(16);
        output.WriteInt32(ErrorCode);
      }
      if (Time != 0L)
      {
        output.WriteRawTag(24);
        output.WriteInt64(Time);
      }
    }
    public int CalculateSize()
    {
      var size = 0;
      if (ErrorCode != 0)
      {
        size += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (Time != 0L)
      {
        // Example: ErrorCode 0 and Time 300 give 0 + (1 + 2) = 3 bytes.
        size += 1 + CodedOutputStream.ComputeInt64Size(Time);
      }
      return size;
    }
    public void Disposer()
    {
      errorCode_ = 0;
      time_ = 0L;
    }
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
          if(tag == 16)
          {
            ErrorCode = input.ReadInt32();
          }
          else if(tag == 24)
          {
            Time = input.ReadInt64();
          }
          else
          {
            input.SkipLastField();
          }
      }
    }
    private static readonly MessageParser<S2C_GuildOnlineRefreshResponse> _parser = new MessageParser<S2C_GuildOnlineRefreshResponse>(() => (S2C_GuildOnlineRefreshResponse)MessagePool.Instance.Fetch(typeof(S2C_GuildOnlineRefreshResponse)));
  }
}
