/*
 * Saves the progress of one battle level: the heroes taking part, the level and layer reached, the
 * chosen talents and held items, and counters such as help and kill numbers and a step. Heroes
 * travel as nested BattleHeroRecord messages, talents and items as packed lists of ints, and every
 * scalar as a varint written only when non-zero. WriteTo and CalculateSize walk the fields in the
 * same order, while MergeFrom accepts them in any order. Disposer clears the three lists in place
 * and zeroes the rest.
 */
namespace Data {
/// <summary>
/// 战斗关卡记录
/// </summary>
public class BattleLevelRecord : Google.Protobuf.IMessage {
    public static Google.Protobuf.MessageParser<global::Data.BattleLevelRecord> Parser {
        get {
            return _parser;
        }
    }

    /// <summary>
    /// The setter replaces the whole list; Disposer and the codecs act on whichever list is
    /// current.
    /// </summary>
    private Google.Protobuf.Collections.RepeatedField<global::Data.BattleHeroRecord> heros_ = new Google.Protobuf.Collections.RepeatedField<global::Data.BattleHeroRecord>();
    public Google.Protobuf.Collections.RepeatedField<global::Data.BattleHeroRecord> Heros {
        get {
            return heros_;
        }
        set {
            heros_ = value;
        }
    }

    private int angle_;
    public int Angle {
        get {
            return angle_;
        }
        set {
            angle_ = value;
        }
    }

    private int levelId_;
    public int LevelId {
        get {
            return levelId_;
        }
        set {
            levelId_ = value;
        }
    }

    private int layerId_;
    public int LayerId {
        get {
            return layerId_;
        }
        set {
            layerId_ = value;
        }
    }

    private Google.Protobuf.Collections.RepeatedField<int> talents_ = new Google.Protobuf.Collections.RepeatedField<int>();
    public Google.Protobuf.Collections.RepeatedField<int> Talents {
        get {
            return talents_;
        }
        set {
            talents_ = value;
        }
    }

    private Google.Protobuf.Collections.RepeatedField<int> items_ = new Google.Protobuf.Collections.RepeatedField<int>();
    public Google.Protobuf.Collections.RepeatedField<int> Items {
        get {
            return items_;
        }
        set {
            items_ = value;
        }
    }

    private int helpNum_;
    public int HelpNum {
        get {
            return helpNum_;
        }
        set {
            helpNum_ = value;
        }
    }

    private int killNum_;
    public int KillNum {
        get {
            return killNum_;
        }
        set {
            killNum_ = value;
        }
    }

    private int talentSelect_;
    public int TalentSelect {
        get {
            return talentSelect_;
        }
        set {
            talentSelect_ = value;
        }
    }

    private int step_;
    public int Step {
        get {
            return step_;
        }
        set {
            step_ = value;
        }
    }

    /// <summary>
    /// Fields are written in field-number order: heroes (1), angle (2), level (3), layer (4),
    /// talents (5), items (6), then the counters 7 to 10.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        heros_.WriteTo(output, _repeated_heros_codec);
        if (Angle != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(Angle);
        }
        if (LevelId != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(LevelId);
        }
        if (LayerId != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(LayerId);
        }
        // Talents and items use the packed form: one tag, a byte length, then the varints back to
        // back. Talents 3 and 150 take 1 + 1 + 1 + 2 = 5 bytes, and an empty list writes nothing.
        talents_.WriteTo(output, _repeated_talents_codec);
        items_.WriteTo(output, _repeated_items_codec);
        if (HelpNum != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(HelpNum);
        }
        if (KillNum != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(KillNum);
        }
        if (TalentSelect != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(TalentSelect);
        }
        if (Step != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(Step);
        }
    }

    /// <summary>
    /// The lists are sized by their codecs, which count the tags, the length prefixes and, for
    /// heroes, each hero's own CalculateSize.
    /// </summary>
    public int CalculateSize() {
        int num = 0;
        num += heros_.CalculateSize(_repeated_heros_codec);
        if (Angle != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Angle);
        }
        if (LevelId != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(LevelId);
        }
        if (LayerId != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(LayerId);
        }
        num += talents_.CalculateSize(_repeated_talents_codec);
        num += items_.CalculateSize(_repeated_items_codec);
        if (HelpNum != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(HelpNum);
        }
        if (KillNum != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(KillNum);
        }
        if (TalentSelect != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(TalentSelect);
        }
        if (Step != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Step);
        }
        return num;
    }

    /// <summary>
    /// The lists are cleared rather than replaced, so any reference a caller holds to Heros,
    /// Talents or Items stays tied to this instance.
    /// </summary>
    public void Disposer() {
        heros_.Clear();
        angle_ = 0;
        levelId_ = 0;
        layerId_ = 0;
        talents_.Clear();
        items_.Clear();
        helpNum_ = 0;
        killNum_ = 0;
        talentSelect_ = 0;
        step_ = 0;
    }

    /// <summary>
    /// Scalar fields take the last value seen, while list fields append. Two hero entries in the
    /// input yield two heroes, and merging into an instance that already holds data adds to its
    /// lists.
    /// </summary>
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
        uint num;
        while ((num = input.ReadTag()) != 0) {
            switch(num) {
            default: {
                    input.SkipLastField();
                    continue;
                }
            case 10: {
                    heros_.AddEntriesFrom(input, _repeated_heros_codec);
                    continue;
                }
            case 16: {
                    Angle = input.ReadInt32();
                    continue;
                }
            case 24: {
                    LevelId = input.ReadInt32();
                    continue;
                }
            case 32: {
                    LayerId = input.ReadInt32();
                    continue;
                }
            // Accepts both wire forms of field 5: tag 40 is a single unpacked varint and tag 42 a
            // packed run. Input written either way parses to the same list.
            case 40:
            case 42: {
                    talents_.AddEntriesFrom(input, _repeated_talents_codec);
                    continue;
                }
            // The same pair for field 6: tag 48 is unpacked and tag 50 is packed.
            case 48:
            case 50: {
                    items_.AddEntriesFrom(input, _repeated_items_codec);
                    continue;
                }
            case 56: {
                    HelpNum = input.ReadInt32();
                    continue;
                }
            case 64: {
                    KillNum = input.ReadInt32();
                    continue;
                }
            case 72: {
                    TalentSelect = input.ReadInt32();
                    continue;
                }
            case 80: {
                    Step = input.ReadInt32();
                    continue;
                }
            }
        }
    }

    private static readonly Google.Protobuf.MessageParser<Data.BattleLevelRecord> _parser = new Google.Protobuf.MessageParser<Data.BattleLevelRecord>((() => MessagePool.Instance.Fetch(typeof(Data.BattleLevelRecord)) as Data.BattleLevelRecord));
    /// <summary>
    /// Tag 10 is field 1 with wire type 2; each hero is a length-prefixed nested message read by
    /// BattleHeroRecord.Parser.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::Data.BattleHeroRecord> _repeated_heros_codec = Google.Protobuf.FieldCodec.ForMessage(10u, global::Data.BattleHeroRecord.Parser);
    /// <summary>
    /// Codec tags 42 and 50 carry the length-delimited wire type, which selects packed encoding
    /// when talents and items are written.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<int> _repeated_talents_codec = Google.Protobuf.FieldCodec.ForInt32(42u);
    private static readonly Google.Protobuf.FieldCodec<int> _repeated_items_codec = Google.Protobuf.FieldCodec.ForInt32(50u);
}
}
