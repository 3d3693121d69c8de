/*
 * Holds only ErrorCode, as protobuf field 2 (tag 16, int32 varint), written only when non-zero.
 * The size, write and read paths all use that one tag, and Disposer resets it to 0.
 */
using Google.Protobuf;
namespace Data
{
  public class S2C_AcceptGuildTaskResponse : IMessage
  {
    private int errorCode_;
    public static MessageParser<S2C_AcceptGuildTaskResponse> Parser { get { return _parser; } }
    public int ErrorCode
    {
      get { return errorCode_; }
      set { errorCode_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      if (ErrorCode != 0)
      {
        output.WriteRawTag(16);
        output.WriteInt32(ErrorCode);
      }
    }
    public int CalculateSize()
    {
      var size = 0;
      if (ErrorCode != 0)
      {
        size += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      return size;
    }
    public void Disposer()
    {
      errorCode_ = 0;
    }
    /// <summary>
    /// An ErrorCode of 0 is never written, so an empty payload leaves the value the instance
    /// already held, which is 0 only after Disposer or a fresh construction.
    /// </summary>
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
          if(tag == 16)
          {
            ErrorCode = input.ReadInt32();
          }
          else
          {
            input.SkipLastField();
          }
      }
    }
    private static readonly MessageParser<S2C_AcceptGuildTaskResponse> _parser = new MessageParser<S2C_AcceptGuildTaskResponse>(() => (S2C_AcceptGuildTaskResponse)MessagePool.Instance.Fetch(typeof(S2C_AcceptGuildTaskResponse)));
  }
}
