/*
 * Stores a guild's summary record, fourteen scalar fields of ints, longs and strings, and converts
 * it to and from protobuf wire format. WriteTo emits a field only when it is non-zero or a
 * non-empty string, and CalculateSize adds up the same fields with the same tests. MergeFrom maps
 * each tag back to its property and skips tags it does not know. Because zero and empty values are
 * never written, a parsed copy holds defaults for them only if the instance started out cleared.
 * Disposer, reached through Dispose after its guard and the base call, restores every field to its
 * default.
 */
using pb = global::Google.Protobuf;

namespace Data
{
  [Base.Pool]
  public class GuildInfo_DBComponent : Hotfix.Disposer, pb::IMessage {
    private static readonly pb::MessageParser<GuildInfo_DBComponent> _parser = new pb::MessageParser<GuildInfo_DBComponent>(() => (GuildInfo_DBComponent)MessagePool.Instance.Fetch(typeof(GuildInfo_DBComponent)));
    public static pb::MessageParser<GuildInfo_DBComponent> Parser { get { return _parser; } }

    private long guildId_;
    public long GuildId {
      get { return guildId_; }
      set {
        guildId_ = value;
      }
    }

    /// <summary>
    /// Strings start as empty, not null, so the Length checks in WriteTo and CalculateSize can read
    /// them without a null test.
    /// </summary>
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        // A null assigned here becomes string.Empty, which keeps the no-null rule that those
        // Length checks depend on.
        name_ = value == null ? string.Empty : value;
      }
    }

    private int num_;
    public int Num {
      get { return num_; }
      set {
        num_ = value;
      }
    }

    private long time_;
    public long Time {
      get { return time_; }
      set {
        time_ = value;
      }
    }

    private string des_ = "";
    public string Des {
      get { return des_; }
      set {
        des_ = value == null ? string.Empty : value;
      }
    }

    private int icon_;
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    private long war_;
    public long War {
      get { return war_; }
      set {
        war_ = value;
      }
    }

    private int minLv_;
    public int MinLv {
      get { return minLv_; }
      set {
        minLv_ = value;
      }
    }

    private long minWar_;
    public long MinWar {
      get { return minWar_; }
      set {
        minWar_ = value;
      }
    }

    private int hzicon_;
    public int Hzicon {
      get { return hzicon_; }
      set {
        hzicon_ = value;
      }
    }

    private string hzName_ = "";
    public string HzName {
      get { return hzName_; }
      set {
        hzName_ = value == null ? string.Empty : value;
      }
    }

    private int lv_;
    public int Lv {
      get { return lv_; }
      set {
        lv_ = value;
      }
    }

    private int fr_;
    public int Fr {
      get { return fr_; }
      set {
        fr_ = value;
      }
    }

    private int curFr_;
    public int CurFr {
      get { return curFr_; }
      set {
        curFr_ = value;
      }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // GuildId is field 1, and Name jumps to field 3 (tag 26, wire type 2 for a string). No field
      // uses number 2.
      if (GuildId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(GuildId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (Num != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Num);
      }
      if (Time != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(Time);
      }
      // Tag 50 is field 6 as a length-delimited string.
      if (Des.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Des);
      }
      if (Icon != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Icon);
      }
      if (War != 0L) {
        output.WriteRawTag(64);
        output.WriteInt64(War);
      }
      if (MinLv != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(MinLv);
      }
      if (MinWar != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(MinWar);
      }
      if (Hzicon != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Hzicon);
      }
      // HzName is field 12 as a string: 12<<3|2 = 98.
      if (HzName.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(HzName);
      }
      if (Lv != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(Lv);
      }
      if (Fr != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(Fr);
      }
      // CurFr is field 15, the last field number whose tag fits in one byte (15<<3 = 120). A field
      // 16 would need a two-byte tag and a 2 instead of 1 in CalculateSize.
      if (CurFr != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(CurFr);
      }
    }

    /// <summary>
    /// Size计算
    /// </summary>
    public int CalculateSize() {
      // Each present field adds 1 tag byte plus its value size. A string costs a length prefix
      // plus its UTF-8 bytes, so Name = "abc" adds 1 + 1 + 3 = 5.
      int size = 0;
      if (GuildId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GuildId);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Num != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Num);
      }
      if (Time != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Time);
      }
      if (Des.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Des);
      }
      if (Icon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
      }
      if (War != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(War);
      }
      if (MinLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinLv);
      }
      if (MinWar != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MinWar);
      }
      if (Hzicon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hzicon);
      }
      if (HzName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HzName);
      }
      if (Lv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lv);
      }
      if (Fr != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fr);
      }
      if (CurFr != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurFr);
      }
      return size;
    }
        
    /// <summary>
    /// 清理数据
    /// </summary>
    public void Disposer()
    {      
      // Restores the same defaults that the field initializers give, so a cleared instance writes
      // zero bytes.
      guildId_ = 0L;
      name_ = "";
      num_ = 0;
      time_ = 0L;
      des_ = "";
      icon_ = 0;
      war_ = 0L;
      minLv_ = 0;
      minWar_ = 0L;
      hzicon_ = 0;
      hzName_ = "";
      lv_ = 0;
      fr_ = 0;
      curFr_ = 0;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag yields 0 at the end of input, which ends the loop. A field repeated in the stream
      // overwrites its earlier value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags, including any for field 2, are skipped rather than rejected.
            input.SkipLastField();
            break;
          case 8: {
            GuildId = input.ReadInt64();
            break;
          }
          case 26: {
            // ReadString goes through the property setter, so the stored value is never null.
            Name = input.ReadString();
            break;
          }
          case 32: {
            Num = input.ReadInt32();
            break;
          }
          case 40: {
            Time = input.ReadInt64();
            break;
          }
          case 50: {
            Des = input.ReadString();
            break;
          }
          case 56: {
            Icon = input.ReadInt32();
            break;
          }
          case 64: {
            War = input.ReadInt64();
            break;
          }
          case 72: {
            MinLv = input.ReadInt32();
            break;
          }
          case 80: {
            MinWar = input.ReadInt64();
            break;
          }
          case 88: {
            Hzicon = input.ReadInt32();
            break;
          }
          case 98: {
            HzName = input.ReadString();
            break;
          }
          case 104: {
            Lv = input.ReadInt32();
            break;
          }
          case 112: {
            Fr = input.ReadInt32();
            break;
          }
          case 120: {
            CurFr = input.ReadInt32();
            break;
          }
        }
      }
    }
    
    public override void Dispose()
    {
      // A repeat Dispose returns here, so the base call and the field reset run only once.
      if (IsDisposed)
      {
        return;
      }

      base.Dispose();
      
      Disposer();
    }
  }
}
