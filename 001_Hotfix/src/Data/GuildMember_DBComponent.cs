/*
 * Holds one guild member's record and converts it to and from protobuf wire format. It also caches
 * a config-derived value and answers permission checks from the member's job. WriteTo,
 * CalculateSize and MergeFrom cover eighteen fields numbered 1 to 18, each written only when it is
 * non-zero, non-empty or true, and fields 16 to 18 need two-byte tags. Once the job is set by
 * MergeFrom or the Job property, Init looks up GuildLimitConfig by the job's integer value and
 * stores its jieji, and IsCanOp hands the job to Hotfix.Helper.IsCanGuildOp. Dispose clears the
 * record through Disposer and then resets the job.
 */
using pb = global::Google.Protobuf;
using Hotfix.Config;

namespace Data
{
  [Base.Pool]
  public class GuildMember_DBComponent : Hotfix.Disposer, pb::IMessage {
    private static readonly pb::MessageParser<GuildMember_DBComponent> _parser = new pb::MessageParser<GuildMember_DBComponent>(() => (GuildMember_DBComponent)MessagePool.Instance.Fetch(typeof(GuildMember_DBComponent)));
    public static pb::MessageParser<GuildMember_DBComponent> Parser { get { return _parser; } }

    private long memberId_;
    public long MemberId {
      get { return memberId_; }
      set {
        memberId_ = value;
      }
    }

    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = value == null ? string.Empty : value;
      }
    }

    /// <summary>
    /// Stored as the GuildJobType enum but written as its integer value. A value of 0 counts as
    /// unset and is not written.
    /// </summary>
    private global::Data.GuildJobType job_;
    public GuildJobType Job {
      get { return job_; }
      set {
        job_ = value;
      }
    }

    private long war_;
    public long War {
      get { return war_; }
      set {
        war_ = value;
      }
    }

    private long guildId_;
    public long GuildId {
      get { return guildId_; }
      set {
        guildId_ = value;
      }
    }

    private int icon_;
    public int Icon {
      get { return icon_; }
      set {
        icon_ = value;
      }
    }

    private long offlineTime_;
    public long OfflineTime {
      get { return offlineTime_; }
      set {
        offlineTime_ = value;
      }
    }

    private int gx_;
    public int Gx {
      get { return gx_; }
      set {
        gx_ = value;
      }
    }

    private int hy_;
    public int Hy {
      get { return hy_; }
      set {
        hy_ = value;
      }
    }

    private int vip_;
    public int Vip {
      get { return vip_; }
      set {
        vip_ = value;
      }
    }

    private int castleLv_;
    public int CastleLv {
      get { return castleLv_; }
      set {
        castleLv_ = value;
      }
    }

    private int curGx_;
    public int CurGx {
      get { return curGx_; }
      set {
        curGx_ = value;
      }
    }

    private int curHy_;
    public int CurHy {
      get { return curHy_; }
      set {
        curHy_ = value;
      }
    }

    private int openBox_;
    public int OpenBox {
      get { return openBox_; }
      set {
        openBox_ = value;
      }
    }

    private int helpLimit_;
    public int HelpLimit {
      get { return helpLimit_; }
      set {
        helpLimit_ = value;
      }
    }

    private int helpCount_;
    public int HelpCount {
      get { return helpCount_; }
      set {
        helpCount_ = value;
      }
    }

    private bool helpAward_;
    public bool HelpAward {
      get { return helpAward_; }
      set {
        helpAward_ = value;
      }
    }

    private long hyTime_;
    public long HyTime {
      get { return hyTime_; }
      set {
        hyTime_ = value;
      }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (MemberId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(MemberId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      // Job is compared with 0, so an enum member whose value is 0 is never sent. Tag 24 is field
      // 3 as a varint.
      if (Job != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Job);
      }
      if (War != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(War);
      }
      if (GuildId != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(GuildId);
      }
      if (Icon != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Icon);
      }
      if (OfflineTime != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(OfflineTime);
      }
      if (Gx != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Gx);
      }
      if (Hy != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(Hy);
      }
      if (Vip != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Vip);
      }
      if (CastleLv != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(CastleLv);
      }
      if (CurGx != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(CurGx);
      }
      if (CurHy != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(CurHy);
      }
      if (OpenBox != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(OpenBox);
      }
      if (HelpLimit != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(HelpLimit);
      }
      if (HelpCount != 0) {
        // HelpCount is field 16, and 16<<3 = 128 does not fit in one varint byte, so the tag is
        // written as the two bytes 128, 1.
        output.WriteRawTag(128, 1);
        output.WriteInt32(HelpCount);
      }
      if (HelpAward != false) {
        output.WriteRawTag(136, 1);
        output.WriteBool(HelpAward);
      }
      if (HyTime != 0L) {
        output.WriteRawTag(144, 1);
        output.WriteInt64(HyTime);
      }
    }

    /// <summary>
    /// Size计算
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (MemberId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MemberId);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Job != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Job);
      }
      if (War != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(War);
      }
      if (GuildId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GuildId);
      }
      if (Icon != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
      }
      if (OfflineTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(OfflineTime);
      }
      if (Gx != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Gx);
      }
      if (Hy != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hy);
      }
      if (Vip != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Vip);
      }
      if (CastleLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CastleLv);
      }
      if (CurGx != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurGx);
      }
      if (CurHy != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurHy);
      }
      if (OpenBox != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OpenBox);
      }
      if (HelpLimit != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HelpLimit);
      }
      if (HelpCount != 0) {
        // Tags for fields 16 to 18 take 2 bytes, so these sizes add 2 instead of 1 for the tag.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(HelpCount);
      }
      if (HelpAward != false) {
        // A true bool is one varint byte, so HelpAward costs 2 tag bytes + 1 = 3 with no size
        // call.
        size += 2 + 1;
      }
      if (HyTime != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(HyTime);
      }
      return size;
    }
        
    /// <summary>
    /// 清理数据
    /// </summary>
    public void Disposer()
    {      
      // job_ is not reset here; Dispose sets it to None after this call. jieji keeps whatever
      // value it had.
      memberId_ = 0L;
      name_ = "";
      war_ = 0L;
      guildId_ = 0L;
      icon_ = 0;
      offlineTime_ = 0L;
      gx_ = 0;
      hy_ = 0;
      vip_ = 0;
      castleLv_ = 0;
      curGx_ = 0;
      curHy_ = 0;
      openBox_ = 0;
      helpLimit_ = 0;
      helpCount_ = 0;
      helpAward_ = false;
      hyTime_ = 0L;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            MemberId = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            // The enum is assigned to job_ directly with no range check, so any integer read from
            // the stream is kept as a GuildJobType value.
            job_ = (global::Data.GuildJobType) input.ReadEnum();
            break;
          }
          case 32: {
            War = input.ReadInt64();
            break;
          }
          case 40: {
            GuildId = input.ReadInt64();
            break;
          }
          case 48: {
            Icon = input.ReadInt32();
            break;
          }
          case 56: {
            OfflineTime = input.ReadInt64();
            break;
          }
          case 64: {
            Gx = input.ReadInt32();
            break;
          }
          case 72: {
            Hy = input.ReadInt32();
            break;
          }
          case 80: {
            Vip = input.ReadInt32();
            break;
          }
          case 88: {
            CastleLv = input.ReadInt32();
            break;
          }
          case 96: {
            CurGx = input.ReadInt32();
            break;
          }
          case 104: {
            CurHy = input.ReadInt32();
            break;
          }
          case 112: {
            OpenBox = input.ReadInt32();
            break;
          }
          case 120: {
            HelpLimit = input.ReadInt32();
            break;
          }
          // ReadTag returns the decoded tag, so the two bytes 128, 1 arrive as 128 and match this
          // case. The same holds for 136 and 144.
          case 128: {
            HelpCount = input.ReadInt32();
            break;
          }
          case 136: {
            HelpAward = input.ReadBool();
            break;
          }
          case 144: {
            HyTime = input.ReadInt64();
            break;
          }
        }
      }
    }
    /// <summary>
    /// True when the job's integer value is above 500. A job value of exactly 500 gives false.
    /// </summary>
    public bool isGy => (int)job_ > 500;
    
    public override void Dispose()
    {
      if (IsDisposed)
      {
        return;
      }

      base.Dispose();
      
      Disposer();
      // Set after Disposer so that a disposed member ends with job None.
      job_ = GuildJobType.None;
    }

    /// <summary>
    /// Filled only by Init. Until Init runs it keeps its last value, which is 0 on a new instance.
    /// </summary>
    public int jieji;

    public void Init()
    {
      // Uses the current job as the config key, so call Init after Job is set. A change of job
      // needs another Init.
      jieji = ConfigManager.Instance.Get<GuildLimitConfig>((int)job_).jieji;
    }

    public bool IsCanOp(GuildOpType op)
    {
      // Passes the requested operation and the stored job. The permission rule itself is decided
      // in Hotfix.Helper.
      return Hotfix.Helper.IsCanGuildOp(op, job_);
    }
  }
}
