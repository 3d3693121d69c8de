/*
 * Holds pooled protobuf messages for field objects and cities. Each type writes only its
 * non-default values in WriteTo, and CalculateSize must predict exactly the bytes WriteTo emits.
 * MergeFrom fills an instance from a stream: scalars overwrite and repeated fields append. Parsers
 * take instances from MessagePool.Instance rather than constructing them. Dispose, which does
 * nothing once IsDisposed is true, calls base.Dispose and then Disposer to zero the fields so the
 * instance can be handed out again. FieldCity_DBComponent wraps one FieldCityInfo plus a list of
 * object ids, and hands that nested message back to the pool when it is reset.
 */
namespace Data { using pb = global::Google.Protobuf; using pbc = global::Google.Protobuf.Collections; using pbr = global::Google.Protobuf.Reflection; using scg = global::System.Collections.Generic;
  /// <summary>
  /// A message of 28 values: 23 scalars and 5 repeated int lists. The scalars use field numbers
  /// 1–10 and 14–30, and the lists use 13, 18, 20, 21 and 26. Fields 1–15 have one-byte tags and
  /// fields 16 and up have two-byte tags, which is why the size terms change from 1 to 2 partway
  /// through.
  /// </summary>
  [Base.PoolAttribute()]
  public class FieldObjInfo_DBComponent : Hotfix.Disposer, pb::IMessage {
    /// <summary>
    /// The factory passed to MessageParser fetches from MessagePool, so Parser.ParseFrom fills a
    /// pooled instance instead of allocating a fresh one.
    /// </summary>
    private static readonly pb::MessageParser<FieldObjInfo_DBComponent> _parser = new pb::MessageParser<FieldObjInfo_DBComponent>(() => (FieldObjInfo_DBComponent)MessagePool.Instance.Fetch(typeof (FieldObjInfo_DBComponent)));
    public static pb::MessageParser<FieldObjInfo_DBComponent> Parser { get { return _parser; } }
    private long playerId_ = 0L;
    public long PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }
    private long objId_ = 0L;
    public long ObjId {
      get { return objId_; }
      set {
        objId_ = value;
      }
    }
    private int posX_ = 0;
    public int PosX {
      get { return posX_; }
      set {
        posX_ = value;
      }
    }
    private int posZ_ = 0;
    public int PosZ {
      get { return posZ_; }
      set {
        posZ_ = value;
      }
    }
    private FieldObjType objType_ = 0;
    public FieldObjType ObjType {
      get { return objType_; }
      set {
        objType_ = value;
      }
    }
    private FieldObjState state_ = 0;
    public FieldObjState State {
      get { return state_; }
      set {
        state_ = value;
      }
    }
    private int speed_ = 0;
    public int Speed {
      get { return speed_; }
      set {
        speed_ = value;
      }
    }
    private long targetId_ = 0L;
    public long TargetId {
      get { return targetId_; }
      set {
        targetId_ = value;
      }
    }
    private int tposX_ = 0;
    public int TposX {
      get { return tposX_; }
      set {
        tposX_ = value;
      }
    }
    private int tposZ_ = 0;
    public int TposZ {
      get { return tposZ_; }
      set {
        tposZ_ = value;
      }
    }
    /// <summary>
    /// The setter swaps in a whole list. Disposer clears whichever list is current at that moment,
    /// and the list itself is not replaced.
    /// </summary>
    private pbc::RepeatedField<int> roles_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Roles {
      get { return roles_; }
      set {
        roles_ = value;
      }
    }
    private long fromId_ = 0L;
    public long FromId {
      get { return fromId_; }
      set {
        fromId_ = value;
      }
    }
    private long battleId_ = 0L;
    public long BattleId {
      get { return battleId_; }
      set {
        battleId_ = value;
      }
    }
    private int fposX_ = 0;
    public int FposX {
      get { return fposX_; }
      set {
        fposX_ = value;
      }
    }
    private int fposZ_ = 0;
    public int FposZ {
      get { return fposZ_; }
      set {
        fposZ_ = value;
      }
    }
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        // Null is turned into the empty string, so name_ is never null and the Name.Length checks
        // in WriteTo and CalculateSize can read it directly.
        name_ = value == null ? string.Empty : value;
      }
    }
    private pbc::RepeatedField<int> sb_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Sb {
      get { return sb_; }
      set {
        sb_ = value;
      }
    }
    private pbc::RepeatedField<int> lifes_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Lifes {
      get { return lifes_; }
      set {
        lifes_ = value;
      }
    }
    private pbc::RepeatedField<int> ress_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Ress {
      get { return ress_; }
      set {
        ress_ = value;
      }
    }
    private long acParam_ = 0L;
    public long AcParam {
      get { return acParam_; }
      set {
        acParam_ = value;
      }
    }
    private FieldObjType tType_ = 0;
    public FieldObjType TType {
      get { return tType_; }
      set {
        tType_ = value;
      }
    }
    private int tCid_ = 0;
    public int TCid {
      get { return tCid_; }
      set {
        tCid_ = value;
      }
    }
    private long acParam2_ = 0L;
    public long AcParam2 {
      get { return acParam2_; }
      set {
        acParam2_ = value;
      }
    }
    private pbc::RepeatedField<int> heroes_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Heroes {
      get { return heroes_; }
      set {
        heroes_ = value;
      }
    }
    private int mainHero_ = 0;
    public int MainHero {
      get { return mainHero_; }
      set {
        mainHero_ = value;
      }
    }
    private FieldObjAction mAction_ = 0;
    public FieldObjAction MAction {
      get { return mAction_; }
      set {
        mAction_ = value;
      }
    }
    private long load_ = 0L;
    public long Load {
      get { return load_; }
      set {
        load_ = value;
      }
    }
    private int battleLevel_ = 0;
    public int BattleLevel {
      get { return battleLevel_; }
      set {
        battleLevel_ = value;
      }
    }
    /// <summary>
    /// 106 is (13 &lt;&lt; 3) | 2, the length-delimited tag for field 13. A codec built on it
    /// writes the list packed: one tag, one byte length, then the varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_roles_codec
         = pb::FieldCodec.ForInt32(106);
    /// <summary>
    /// The same rule gives field 18 for sb: 146 = 18 * 8 + 2. Likewise 162, 170 and 210 give fields
    /// 20, 21 and 26.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_sb_codec
         = pb::FieldCodec.ForInt32(146);
    private static readonly pb::FieldCodec<int> _repeated_lifes_codec
         = pb::FieldCodec.ForInt32(162);
    private static readonly pb::FieldCodec<int> _repeated_ress_codec
         = pb::FieldCodec.ForInt32(170);
    private static readonly pb::FieldCodec<int> _repeated_heroes_codec
         = pb::FieldCodec.ForInt32(210);
    /// <summary>
    /// Fields are written in ascending field-number order, and zero, empty-string and empty-list
    /// values are omitted. A reader therefore sees a missing field and a zero field as the same
    /// thing.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (PlayerId != 0L) {
        // 8 = (1 << 3) | 0: field 1, varint wire type. Each later single-byte tag adds 8 per field
        // number, so 16 is field 2 and 80 is field 10.
        output.WriteRawTag(8);
        output.WriteInt64(PlayerId);
      }
      if (ObjId != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(ObjId);
      }
      if (PosX != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(PosX);
      }
      if (PosZ != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(PosZ);
      }
      if (ObjType != 0) {
        output.WriteRawTag(40);
        output.WriteEnum((int) ObjType);
      }
      if (State != 0) {
        output.WriteRawTag(48);
        output.WriteEnum((int) State);
      }
      if (Speed != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Speed);
      }
      if (TargetId != 0L) {
        output.WriteRawTag(64);
        output.WriteInt64(TargetId);
      }
      if (TposX != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(TposX);
      }
      if (TposZ != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(TposZ);
      }
      // An empty roles_ writes nothing. Otherwise it writes tag 106, the packed byte length, and
      // each element as a varint.
      roles_.WriteTo(output, _repeated_roles_codec);
      if (FromId != 0L) {
        output.WriteRawTag(112);
        output.WriteInt64(FromId);
      }
      if (BattleId != 0L) {
        output.WriteRawTag(120);
        output.WriteInt64(BattleId);
      }
      if (FposX != 0) {
        // Field 16 with varint type gives tag value 128, which does not fit in seven bits, so it
        // is emitted as the two varint bytes 128, 1.
        output.WriteRawTag(128, 1);
        output.WriteInt32(FposX);
      }
      if (FposZ != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(FposZ);
      }
      sb_.WriteTo(output, _repeated_sb_codec);
      if (Name.Length != 0) {
        // 154 = 19 * 8 + 2, the length-delimited tag for field 19. The string goes out as a
        // byte-length prefix followed by its UTF-8 bytes.
        output.WriteRawTag(154, 1);
        output.WriteString(Name);
      }
      lifes_.WriteTo(output, _repeated_lifes_codec);
      ress_.WriteTo(output, _repeated_ress_codec);
      if (AcParam != 0L) {
        output.WriteRawTag(176, 1);
        output.WriteInt64(AcParam);
      }
      if (TType != 0) {
        output.WriteRawTag(184, 1);
        output.WriteEnum((int) TType);
      }
      if (TCid != 0) {
        output.WriteRawTag(192, 1);
        output.WriteInt32(TCid);
      }
      if (AcParam2 != 0L) {
        output.WriteRawTag(200, 1);
        output.WriteInt64(AcParam2);
      }
      heroes_.WriteTo(output, _repeated_heroes_codec);
      if (MainHero != 0) {
        output.WriteRawTag(216, 1);
        output.WriteInt32(MainHero);
      }
      if (MAction != 0) {
        output.WriteRawTag(224, 1);
        output.WriteEnum((int) MAction);
      }
      if (Load != 0L) {
        output.WriteRawTag(232, 1);
        output.WriteInt64(Load);
      }
      if (BattleLevel != 0) {
        output.WriteRawTag(240, 1);
        output.WriteInt32(BattleLevel);
      }
    }

    /// <summary>
    /// Each term must match the matching branch of WriteTo, or a caller that sizes a buffer from
    /// this result will get a count that disagrees with the bytes actually written. For example,
    /// PlayerId = 300 alone gives 1 tag byte + 2 varint bytes = 3.
    /// </summary>
    public int CalculateSize() {
      int __size = 0;
      if (PlayerId != 0L) {
        __size += 1 + pb::CodedOutputStream.ComputeInt64Size(PlayerId);
      }
      if (ObjId != 0L) {
        __size += 1 + pb::CodedOutputStream.ComputeInt64Size(ObjId);
      }
      if (PosX != 0) {
        // ComputeInt32Size sign-extends negative values to 64 bits. A PosX of -1 therefore costs
        // 10 varint bytes plus the tag, 11 in all, while 1 costs 2.
        __size += 1 + pb::CodedOutputStream.ComputeInt32Size(PosX);
      }
      if (PosZ != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeInt32Size(PosZ);
      }
      if (ObjType != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ObjType);
      }
      if (State != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) State);
      }
      if (Speed != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeInt32Size(Speed);
      }
      if (TargetId != 0L) {
        __size += 1 + pb::CodedOutputStream.ComputeInt64Size(TargetId);
      }
      if (TposX != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeInt32Size(TposX);
      }
      if (TposZ != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeInt32Size(TposZ);
      }
      // Repeated sizes come from the codec, so tag and length bytes are already included here and
      // no constant is added.
      __size += roles_.CalculateSize(_repeated_roles_codec);
      if (FromId != 0L) {
        __size += 1 + pb::CodedOutputStream.ComputeInt64Size(FromId);
      }
      if (BattleId != 0L) {
        __size += 1 + pb::CodedOutputStream.ComputeInt64Size(BattleId);
      }
      if (FposX != 0) {
        // Two is added because field 16's tag takes two bytes (128, 1). Every field from FposX
        // onward pays this.
        __size += 2 + pb::CodedOutputStream.ComputeInt32Size(FposX);
      }
      if (FposZ != 0) {
        __size += 2 + pb::CodedOutputStream.ComputeInt32Size(FposZ);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix and the UTF-8 bytes. For "ab" that is 1 + 2 =
        // 3, so with the two-byte tag the field costs 5.
        __size += 2 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      __size += sb_.CalculateSize(_repeated_sb_codec);
      __size += lifes_.CalculateSize(_repeated_lifes_codec);
      __size += ress_.CalculateSize(_repeated_ress_codec);
      if (AcParam != 0L) {
        __size += 2 + pb::CodedOutputStream.ComputeInt64Size(AcParam);
      }
      if (TType != 0) {
        __size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) TType);
      }
      if (TCid != 0) {
        __size += 2 + pb::CodedOutputStream.ComputeInt32Size(TCid);
      }
      if (AcParam2 != 0L) {
        __size += 2 + pb::CodedOutputStream.ComputeInt64Size(AcParam2);
      }
      __size += heroes_.CalculateSize(_repeated_heroes_codec);
      if (MainHero != 0) {
        __size += 2 + pb::CodedOutputStream.ComputeInt32Size(MainHero);
      }
      if (MAction != 0) {
        __size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) MAction);
      }
      if (Load != 0L) {
        __size += 2 + pb::CodedOutputStream.ComputeInt64Size(Load);
      }
      if (BattleLevel != 0) {
        __size += 2 + pb::CodedOutputStream.ComputeInt32Size(BattleLevel);
      }
      return __size;
    }

    /// <summary>
    /// This resets every scalar to its default and clears the five lists in place, keeping the same
    /// RepeatedField objects. It does not touch state_; Dispose sets that separately.
    /// </summary>
    public void Disposer() {
      playerId_ = 0L;
      objId_ = 0L;
      posX_ = 0;
      posZ_ = 0;
      objType_ = 0;
      speed_ = 0;
      targetId_ = 0L;
      tposX_ = 0;
      tposZ_ = 0;
      roles_.Clear();
      fromId_ = 0L;
      battleId_ = 0L;
      fposX_ = 0;
      fposZ_ = 0;
      sb_.Clear();
      name_ = "";
      lifes_.Clear();
      ress_.Clear();
      acParam_ = 0L;
      tType_ = 0;
      tCid_ = 0;
      acParam2_ = 0L;
      heroes_.Clear();
      mainHero_ = 0;
      mAction_ = 0;
      load_ = 0L;
      battleLevel_ = 0;
    }

    /// <summary>
    /// This reads until ReadTag returns 0, which marks the end of the input. It does not reset
    /// first: scalars found in the stream overwrite current values, while lists keep what they hold
    /// and gain the new entries.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags not matched below, including a known field arriving with an unexpected wire
            // type, are skipped and their data is dropped.
            input.SkipLastField();
            break;
          case 8: {
            PlayerId = input.ReadInt64();
            break;
          }
          case 16: {
            ObjId = input.ReadInt64();
            break;
          }
          case 24: {
            PosX = input.ReadInt32();
            break;
          }
          case 32: {
            PosZ = input.ReadInt32();
            break;
          }
          case 40: {
            // The backing field is assigned directly with a cast. A number with no matching
            // FieldObjType member is kept as that raw number and written back unchanged.
            objType_ = (FieldObjType) input.ReadEnum();
            break;
          }
          case 48: {
            state_ = (FieldObjState) input.ReadEnum();
            break;
          }
          case 56: {
            Speed = input.ReadInt32();
            break;
          }
          case 64: {
            TargetId = input.ReadInt64();
            break;
          }
          case 72: {
            TposX = input.ReadInt32();
            break;
          }
          case 80: {
            TposZ = input.ReadInt32();
            break;
          }
          // Both wire forms of field 13 are accepted: 106 is the packed form and 104 is one varint
          // per entry. AddEntriesFrom handles either.
          case 106:
          case 104: {
            roles_.AddEntriesFrom(input, _repeated_roles_codec);
            break;
          }
          case 112: {
            FromId = input.ReadInt64();
            break;
          }
          case 120: {
            BattleId = input.ReadInt64();
            break;
          }
          // ReadTag returns the whole decoded tag, so the two-byte 128, 1 sequence arrives here as
          // 128.
          case 128: {
            FposX = input.ReadInt32();
            break;
          }
          case 136: {
            FposZ = input.ReadInt32();
            break;
          }
          case 146:
          case 144: {
            sb_.AddEntriesFrom(input, _repeated_sb_codec);
            break;
          }
          case 154: {
            // This goes through the Name setter, so the null check applies. ReadString itself
            // yields a string decoded from the length-prefixed bytes.
            Name = input.ReadString();
            break;
          }
          case 162:
          case 160: {
            lifes_.AddEntriesFrom(input, _repeated_lifes_codec);
            break;
          }
          case 170:
          case 168: {
            ress_.AddEntriesFrom(input, _repeated_ress_codec);
            break;
          }
          case 176: {
            AcParam = input.ReadInt64();
            break;
          }
          case 184: {
            tType_ = (FieldObjType) input.ReadEnum();
            break;
          }
          case 192: {
            TCid = input.ReadInt32();
            break;
          }
          case 200: {
            AcParam2 = input.ReadInt64();
            break;
          }
          case 210:
          case 208: {
            heroes_.AddEntriesFrom(input, _repeated_heroes_codec);
            break;
          }
          case 216: {
            MainHero = input.ReadInt32();
            break;
          }
          case 224: {
            // As with the other enum cases, the value is cast into the backing field without
            // checking it against the defined FieldObjAction members.
            mAction_ = (FieldObjAction) input.ReadEnum();
            break;
          }
          case 232: {
            Load = input.ReadInt64();
            break;
          }
          case 240: {
            BattleLevel = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// The order here is: bail out when already disposed, run base.Dispose, zero the fields with
    /// Disposer, then set state_.
    /// </summary>
    public override void Dispose() {
      if (IsDisposed) {
        return;
      }

      base.Dispose();
      Disposer();
      // Disposer leaves state_ untouched, so this is the step that clears it on disposal. Calling
      // Disposer alone keeps the last State.
      state_ = FieldObjState.None;
    }
  }

  /// <summary>
  /// A flat message of nine scalars, numbered 1–9. Every tag fits in one byte, so every size term
  /// in CalculateSize adds 1.
  /// </summary>
  [Base.PoolAttribute()]
  public class FieldCityInfo : Hotfix.Disposer, pb::IMessage {
    private static readonly pb::MessageParser<FieldCityInfo> _parser = new pb::MessageParser<FieldCityInfo>(() => (FieldCityInfo)MessagePool.Instance.Fetch(typeof (FieldCityInfo)));
    public static pb::MessageParser<FieldCityInfo> Parser { get { return _parser; } }
    private long playerId_ = 0L;
    public long PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }
    private long objId_ = 0L;
    public long ObjId {
      get { return objId_; }
      set {
        objId_ = value;
      }
    }
    private int posX_ = 0;
    public int PosX {
      get { return posX_; }
      set {
        posX_ = value;
      }
    }
    private int posZ_ = 0;
    public int PosZ {
      get { return posZ_; }
      set {
        posZ_ = value;
      }
    }
    private FieldObjState state_ = 0;
    public FieldObjState State {
      get { return state_; }
      set {
        state_ = value;
      }
    }
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = value == null ? string.Empty : value;
      }
    }
    private int cityCid_ = 0;
    public int CityCid {
      get { return cityCid_; }
      set {
        cityCid_ = value;
      }
    }
    private int lv_ = 0;
    public int Lv {
      get { return lv_; }
      set {
        lv_ = value;
      }
    }
    private FieldObjType objType_ = 0;
    public FieldObjType ObjType {
      get { return objType_; }
      set {
        objType_ = value;
      }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      if (PlayerId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(PlayerId);
      }
      if (ObjId != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(ObjId);
      }
      if (PosX != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(PosX);
      }
      if (PosZ != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(PosZ);
      }
      if (State != 0) {
        output.WriteRawTag(40);
        output.WriteEnum((int) State);
      }
      if (Name.Length != 0) {
        // 50 = 6 * 8 + 2: field 6, length-delimited. An empty Name is skipped, just like zero
        // numbers.
        output.WriteRawTag(50);
        output.WriteString(Name);
      }
      if (CityCid != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(CityCid);
      }
      if (Lv != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Lv);
      }
      if (ObjType != 0) {
        output.WriteRawTag(72);
        // ObjType is field 9 here (72 = 9 * 8), not field 5 as in FieldObjInfo_DBComponent. The
        // two messages do not share a layout even for fields with the same name.
        output.WriteEnum((int) ObjType);
      }
    }

    public int CalculateSize() {
      int __size = 0;
      if (PlayerId != 0L) {
        __size += 1 + pb::CodedOutputStream.ComputeInt64Size(PlayerId);
      }
      if (ObjId != 0L) {
        __size += 1 + pb::CodedOutputStream.ComputeInt64Size(ObjId);
      }
      if (PosX != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeInt32Size(PosX);
      }
      if (PosZ != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeInt32Size(PosZ);
      }
      if (State != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) State);
      }
      if (Name.Length != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (CityCid != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeInt32Size(CityCid);
      }
      if (Lv != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lv);
      }
      if (ObjType != 0) {
        __size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ObjType);
      }
      return __size;
    }

    /// <summary>
    /// Unlike the field-object message, this resets all nine fields, including state_, so Dispose
    /// needs no extra step.
    /// </summary>
    public void Disposer() {
      playerId_ = 0L;
      objId_ = 0L;
      posX_ = 0;
      posZ_ = 0;
      state_ = 0;
      name_ = "";
      cityCid_ = 0;
      objType_ = 0;
      lv_ = 0;
    }

    /// <summary>
    /// Scalars found in the stream overwrite the current values, and fields absent from the input
    /// keep whatever the instance already held.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            PlayerId = input.ReadInt64();
            break;
          }
          case 16: {
            ObjId = input.ReadInt64();
            break;
          }
          case 24: {
            PosX = input.ReadInt32();
            break;
          }
          case 32: {
            PosZ = input.ReadInt32();
            break;
          }
          case 40: {
            state_ = (FieldObjState) input.ReadEnum();
            break;
          }
          case 50: {
            Name = input.ReadString();
            break;
          }
          case 56: {
            CityCid = input.ReadInt32();
            break;
          }
          case 64: {
            Lv = input.ReadInt32();
            break;
          }
          case 72: {
            objType_ = (FieldObjType) input.ReadEnum();
            break;
          }
        }
      }
    }

    public override void Dispose() {
      if (IsDisposed) {
        return;
      }

      base.Dispose();
      Disposer();
    }
  }

  /// <summary>
  /// This message pairs one nested FieldCityInfo (field 1) with a list of 64-bit object ids (field
  /// 5). Resetting it returns the nested message to the pool.
  /// </summary>
  [Base.PoolAttribute()]
  public class FieldCity_DBComponent : Hotfix.Disposer, pb::IMessage {
    private static readonly pb::MessageParser<FieldCity_DBComponent> _parser = new pb::MessageParser<FieldCity_DBComponent>(() => (FieldCity_DBComponent)MessagePool.Instance.Fetch(typeof (FieldCity_DBComponent)));
    public static pb::MessageParser<FieldCity_DBComponent> Parser { get { return _parser; } }
    /// <summary>
    /// Null means no base info. WriteTo then omits field 1 and CalculateSize counts nothing for it.
    /// </summary>
    private FieldCityInfo baseInfo_;
    public FieldCityInfo BaseInfo {
      get { return baseInfo_; }
      set {
        baseInfo_ = value;
      }
    }
    private pbc::RepeatedField<long> fieldObjIds_ = new pbc::RepeatedField<long>();
    public pbc::RepeatedField<long> FieldObjIds {
      get { return fieldObjIds_; }
      set {
        fieldObjIds_ = value;
      }
    }
    /// <summary>
    /// 42 = (5 &lt;&lt; 3) | 2, the packed tag for field 5.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_fieldObjIds_codec
         = pb::FieldCodec.ForInt64(42);
    public void WriteTo(pb::CodedOutputStream output) {
      if (baseInfo_ != null) {
        output.WriteRawTag(10);
        // WriteMessage writes the nested message's byte length and then its body.
        // ComputeMessageSize counts both, so with the tag byte the field costs 1 + length prefix +
        // body.
        output.WriteMessage(BaseInfo);
      }
      fieldObjIds_.WriteTo(output, _repeated_fieldObjIds_codec);
    }

    public int CalculateSize() {
      int __size = 0;
      if (baseInfo_ != null) {
        __size += 1 + pb::CodedOutputStream.ComputeMessageSize(BaseInfo);
      }
      __size += fieldObjIds_.CalculateSize(_repeated_fieldObjIds_codec);
      return __size;
    }

    /// <summary>
    /// The nested message is handed to MessagePool.Recycle and the reference is then cleared.
    /// Because the field is null afterwards, a second call skips the recycle step.
    /// </summary>
    public void Disposer() {
      if (baseInfo_ != null) MessagePool.Instance.Recycle(baseInfo_);
      baseInfo_ = null;
      fieldObjIds_.Clear();
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // A fresh FieldCityInfo is constructed only when none is held. Otherwise ReadMessage
            // merges into the existing one, so repeated occurrences of field 1 combine field by
            // field, with later values winning.
            if (baseInfo_ == null) {
              baseInfo_ = new FieldCityInfo();
            }
            input.ReadMessage(baseInfo_);
            break;
          }
          case 42:
          // Both packed (42) and one-per-entry (40) encodings of the id list are accepted, and the
          // ids are appended to any already present.
          case 40: {
            fieldObjIds_.AddEntriesFrom(input, _repeated_fieldObjIds_codec);
            break;
          }
        }
      }
    }

    public override void Dispose() {
      if (IsDisposed) {
        return;
      }

      base.Dispose();
      // The nested message is disposed first, which zeroes its fields and marks it disposed.
      // Disposer then recycles it into the pool and nulls the reference, so this order must be
      // kept.
      if (this.baseInfo_ != null) {
        baseInfo_.Dispose();
      }
      Disposer();
    }
  }

}
