/*
 * Carries one task uid as protobuf field 1 (tag 8, an int64 varint) and leaves it out of the
 * encoding when it is zero. MergeFrom reads tags until ReadTag returns 0 at the end of input,
 * keeps the last uid it sees and skips any other field.
 */
using Google.Protobuf;
namespace Data
{
  public class C2G_CancleTaskMessage : IMessage
  {
    private long uid_;
    public static MessageParser<C2G_CancleTaskMessage> Parser { get { return _parser; } }
    public long Uid
    {
      get { return uid_; }
      set { uid_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      if (Uid != 0L)
      {
        output.WriteRawTag(8);
        output.WriteInt64(Uid);
      }
    }
    public int CalculateSize()
    {
      var size = 0;
      if (Uid != 0L)
      {
        // A negative Uid such as -1 is sign-extended to ten varint bytes, so it costs 11 bytes
        // here.
        size += 1 + CodedOutputStream.ComputeInt64Size(Uid);
      }
      return size;
    }
    public void Disposer()
    {
      uid_ = 0L;
    }
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
          if(tag == 8)
          {
            Uid = input.ReadInt64();
          }
          else
          {
            input.SkipLastField();
          }
      }
    }
    private static readonly MessageParser<C2G_CancleTaskMessage> _parser = new MessageParser<C2G_CancleTaskMessage>(() => (C2G_CancleTaskMessage)MessagePool.Instance.Fetch(typeof(C2G_CancleTaskMessage)));
  }
}
