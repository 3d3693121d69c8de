/*
 * Describes one HuZhu entry, four long values and a list of long member ids, and writes, sizes and
 * reads it in protobuf wire format as an element of GuildDetail_DBComponent.HuZhus. Scalars are
 * written only when non-zero, and the list is written last. MergeFrom overwrites the scalars and
 * appends to Members. Disposer zeroes the scalars and empties the list, but this class has no
 * Dispose of its own, so that clearing happens only when Disposer is called directly.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;

namespace Data
{
  public class GuildHuZhu : pb::IMessage {
    /// <summary>
    /// Tag 50 is field 6 as wire type 2, so members are written as one packed block. MergeFrom also
    /// takes 48, the unpacked varint form of the same field.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_members_codec = pb::FieldCodec.ForInt64(50);
    private pbc::RepeatedField<long> members_ = new pbc::RepeatedField<long>();
    private static readonly pb::MessageParser<GuildHuZhu> _parser = new pb::MessageParser<GuildHuZhu>(() => (GuildHuZhu)MessagePool.Instance.Fetch(typeof(GuildHuZhu)));
    public static pb::MessageParser<GuildHuZhu> Parser { get { return _parser; } }

    private long memberId_;
    public long MemberId {
      get { return memberId_; }
      set {
        memberId_ = value;
      }
    }

    private long uid_;
    public long Uid {
      get { return uid_; }
      set {
        uid_ = value;
      }
    }

    private long sourceId_;
    public long SourceId {
      get { return sourceId_; }
      set {
        sourceId_ = value;
      }
    }

    private long endTime_;
    public long EndTime {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    public pbc::RepeatedField<long> Members {
      get { return members_; }
      set {
        members_ = value;
      }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Field numbers run 1, 2 and 3, then 5 for EndTime (tag 40) and 6 for Members. No field here
      // uses number 4.
      if (MemberId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(MemberId);
      }
      if (Uid != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Uid);
      }
      if (SourceId != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(SourceId);
      }
      if (EndTime != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(EndTime);
      }
      members_.WriteTo(output, _repeated_members_codec);
    }

    /// <summary>
    /// Size计算
    /// </summary>
    public int CalculateSize() {
      // Each non-zero long adds 1 tag byte plus its varint length. For example, EndTime = 1000
      // costs 1 + 2 = 3 bytes, and a negative long costs 1 + 10.
      int size = 0;
      if (MemberId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MemberId);
      }
      if (Uid != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Uid);
      }
      if (SourceId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SourceId);
      }
      if (EndTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(EndTime);
      }
      size += members_.CalculateSize(_repeated_members_codec);
      return size;
    }
        
    /// <summary>
    /// 清理数据
    /// </summary>
    public void Disposer()
    {      
      memberId_ = 0L;
      uid_ = 0L;
      sourceId_ = 0L;
      endTime_ = 0L;
      members_.Clear();
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // A field-4 tag (32) has no case, so it lands here and is skipped.
            input.SkipLastField();
            break;
          case 8: {
            MemberId = input.ReadInt64();
            break;
          }
          case 16: {
            Uid = input.ReadInt64();
            break;
          }
          case 24: {
            SourceId = input.ReadInt64();
            break;
          }
          case 40: {
            EndTime = input.ReadInt64();
            break;
          }
          case 50:
          case 48: {
            // Ids are appended to what Members already holds, so clear the instance with Disposer
            // before merging into one that has data.
            members_.AddEntriesFrom(input, _repeated_members_codec);
            break;
          }
        }
      }
    }
  }
}
