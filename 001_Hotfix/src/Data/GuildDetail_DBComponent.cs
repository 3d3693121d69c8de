/*
 * Holds a guild's detail record, an int counter plus four lists of tasks, pooled task ids, HuZhu
 * entries and store entries, and converts it to and from the protobuf wire format. WriteTo and
 * CalculateSize walk the same fields in the same order and must stay in step, because the library
 * sizes each nested message's length prefix from CalculateSize. MergeFrom reads tags until the
 * stream ends, overwriting AcPoint and appending to the lists. Dispose, after its guard and the
 * base call, runs Disposer to zero the counter and empty the four lists.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;

namespace Data
{
  public class GuildDetail_DBComponent : Hotfix.Disposer, pb::IMessage {
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (2&lt;&lt;3|2). Each GuildTask is written as its own
    /// length-prefixed entry and parsed with GuildTask.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Data.GuildTask> _repeated_sendTasks_codec
        = pb::FieldCodec.ForMessage(18, global::Data.GuildTask.Parser);
    private pbc::RepeatedField<global::Data.GuildTask> sendTasks_ = new pbc::RepeatedField<global::Data.GuildTask>();
    /// <summary>
    /// Tag 26 is field 3 as wire type 2, so the ints are written packed into one length-delimited
    /// block. MergeFrom also accepts the unpacked form, tag 24.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_poolTasks_codec
        = pb::FieldCodec.ForInt32(26);
    private pbc::RepeatedField<int> poolTasks_ = new pbc::RepeatedField<int>();
    private static readonly pb::FieldCodec<global::Data.GuildHuZhu> _repeated_huZhus_codec
        = pb::FieldCodec.ForMessage(34, global::Data.GuildHuZhu.Parser);
    private pbc::RepeatedField<global::Data.GuildHuZhu> huZhus_ = new pbc::RepeatedField<global::Data.GuildHuZhu>();
    private static readonly pb::FieldCodec<global::Data.GuildStore> _repeated_shops_codec
        = pb::FieldCodec.ForMessage(42, global::Data.GuildStore.Parser);
    private pbc::RepeatedField<global::Data.GuildStore> shops_ = new pbc::RepeatedField<global::Data.GuildStore>();
    /// <summary>
    /// The parser's factory takes instances from MessagePool.Instance.Fetch instead of calling a
    /// constructor, and casts the result to this type.
    /// </summary>
    private static readonly pb::MessageParser<GuildDetail_DBComponent> _parser = new pb::MessageParser<GuildDetail_DBComponent>(() => (GuildDetail_DBComponent)MessagePool.Instance.Fetch(typeof(GuildDetail_DBComponent)));
    public static pb::MessageParser<GuildDetail_DBComponent> Parser { get { return _parser; } }

    private int acPoint_;
    public int AcPoint {
      get { return acPoint_; }
      set {
        acPoint_ = value;
      }
    }

    public pbc::RepeatedField<global::Data.GuildTask> SendTasks {
      get { return sendTasks_; }
      set {
        sendTasks_ = value;
      }
    }

    public pbc::RepeatedField<int> PoolTasks {
      get { return poolTasks_; }
      set {
        poolTasks_ = value;
      }
    }

    public pbc::RepeatedField<global::Data.GuildHuZhu> HuZhus {
      get { return huZhus_; }
      set {
        huZhus_ = value;
      }
    }

    public pbc::RepeatedField<global::Data.GuildStore> Shops {
      get { return shops_; }
      set {
        shops_ = value;
      }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // A zero AcPoint is not written at all, so readers see zero only by its absence. Tag 8 is
      // field 1 as a varint.
      if (AcPoint != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(AcPoint);
      }
      sendTasks_.WriteTo(output, _repeated_sendTasks_codec);
      poolTasks_.WriteTo(output, _repeated_poolTasks_codec);
      huZhus_.WriteTo(output, _repeated_huZhus_codec);
      shops_.WriteTo(output, _repeated_shops_codec);
    }

    /// <summary>
    /// Size计算
    /// </summary>
    public int CalculateSize() {
      // For AcPoint = 300 this adds 1 tag byte plus 2 varint bytes, 3 in all. Each list size
      // includes its own tags and length prefixes.
      int size = 0;
      if (AcPoint != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AcPoint);
      }
      size += sendTasks_.CalculateSize(_repeated_sendTasks_codec);
      size += poolTasks_.CalculateSize(_repeated_poolTasks_codec);
      size += huZhus_.CalculateSize(_repeated_huZhus_codec);
      size += shops_.CalculateSize(_repeated_shops_codec);
      return size;
    }
        
    /// <summary>
    /// 清理数据
    /// </summary>
    public void Disposer()
    {      
      acPoint_ = 0;
      sendTasks_.Clear();
      poolTasks_.Clear();
      huZhus_.Clear();
      shops_.Clear();
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Tags with no case fall to
      // the default and are skipped, so unknown fields do not stop parsing.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            AcPoint = input.ReadInt32();
            break;
          }
          case 18: {
            // AddEntriesFrom appends, so merging into an instance that still holds entries keeps
            // the old ones. Run Disposer first if only the parsed entries are wanted.
            sendTasks_.AddEntriesFrom(input, _repeated_sendTasks_codec);
            break;
          }
          // Both encodings of field 3 are accepted: 26 for a packed block and 24 for a single
          // unpacked varint.
          case 26:
          case 24: {
            poolTasks_.AddEntriesFrom(input, _repeated_poolTasks_codec);
            break;
          }
          case 34: {
            huZhus_.AddEntriesFrom(input, _repeated_huZhus_codec);
            break;
          }
          case 42: {
            shops_.AddEntriesFrom(input, _repeated_shops_codec);
            break;
          }
        }
      }
    }
    
    public override void Dispose()
    {
      // A second Dispose returns here, so the base call and the reset run only once.
      if (IsDisposed)
      {
        return;
      }

      base.Dispose();
      
      Disposer();
    }
  }
}
