/*
 * Holds one GuildTask entry, a task id and a count, and writes, sizes and reads it in protobuf
 * wire format as an element of GuildDetail_DBComponent.SendTasks.
 */
using pb = global::Google.Protobuf;

namespace Data
{
  public class GuildTask : pb::IMessage {
    private static readonly pb::MessageParser<GuildTask> _parser = new pb::MessageParser<GuildTask>(() => (GuildTask)MessagePool.Instance.Fetch(typeof(GuildTask)));
    public static pb::MessageParser<GuildTask> Parser { get { return _parser; } }

    private int taskId_;
    public int TaskId {
      get { return taskId_; }
      set {
        taskId_ = value;
      }
    }

    private int apCount_;
    public int ApCount {
      get { return apCount_; }
      set {
        apCount_ = value;
      }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // TaskId is field 1 (tag 8) and ApCount is field 3 (tag 24). No field uses number 2, so a
      // field-2 tag reaching MergeFrom is skipped.
      if (TaskId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(TaskId);
      }
      if (ApCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ApCount);
      }
    }

    /// <summary>
    /// Size计算
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      // Each non-zero int costs 1 tag byte plus its varint. For example, TaskId = 5 adds 2 bytes,
      // and ApCount = -1 adds 11 because a negative int32 takes 10 varint bytes.
      if (TaskId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskId);
      }
      if (ApCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ApCount);
      }
      return size;
    }
        
    /// <summary>
    /// 清理数据
    /// </summary>
    public void Disposer()
    {      
      // This class has no Dispose, so these fields are cleared only when Disposer is called
      // directly.
      taskId_ = 0;
      apCount_ = 0;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            TaskId = input.ReadInt32();
            break;
          }
          case 24: {
            ApCount = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
