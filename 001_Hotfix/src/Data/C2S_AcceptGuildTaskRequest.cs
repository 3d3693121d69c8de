/*
 * Requests a guild task, sending TaskId as field 1 (tag 8, int32 varint) and GuildId as field 2
 * (tag 16, int64 varint). WriteTo and CalculateSize apply the same non-zero checks, so their
 * results agree. MergeFrom assigns by tag in whatever order fields arrive and skips unknown ones
 * through SkipLastField. Disposer zeroes both fields.
 */
using Google.Protobuf;
namespace Data
{
  public class C2S_AcceptGuildTaskRequest : IMessage
  {
    private int taskId_;
    private long guildId_;
    public static MessageParser<C2S_AcceptGuildTaskRequest> Parser { get { return _parser; } }
    public int TaskId
    {
      get { return taskId_; }
      set { taskId_ = value; }
    }
    public long GuildId
    {
      get { return guildId_; }
      set { guildId_ = value; }
    }
    public void WriteTo(CodedOutputStream output)
    {
      if (TaskId != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(TaskId);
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
      if (TaskId != 0)
      {
        // Example: TaskId 7 and GuildId 300 cost 2 and 3 bytes, 5 in all; with TaskId 0 the total
        // drops to 3.
        size += 1 + CodedOutputStream.ComputeInt32Size(TaskId);
      }
      if (GuildId != 0L)
      {
        size += 1 + CodedOutputStream.ComputeInt64Size(GuildId);
      }
      return size;
    }
    public void Disposer()
    {
      taskId_ = 0;
      guildId_ = 0L;
    }
    public void MergeFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
          if(tag == 8)
          {
            TaskId = input.ReadInt32();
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
    private static readonly MessageParser<C2S_AcceptGuildTaskRequest> _parser = new MessageParser<C2S_AcceptGuildTaskRequest>(() => (C2S_AcceptGuildTaskRequest)MessagePool.Instance.Fetch(typeof(C2S_AcceptGuildTaskRequest)));
  }
}
