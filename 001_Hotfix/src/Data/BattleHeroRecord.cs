/*
 * Records one hero's state inside a saved battle level: level, star count, remaining health as a
 * percentage, whether it was rescued, and its id. All five are single varints, written only when
 * they differ from zero or false, and MergeFrom parses them back in any order. CalculateSize gives
 * the length that BattleLevelRecord's hero codec writes before each hero.
 */
namespace Data {
/// <summary>
/// 战斗英雄记录
/// </summary>
public class BattleHeroRecord : Google.Protobuf.IMessage {
    public static Google.Protobuf.MessageParser<global::Data.BattleHeroRecord> Parser {
        get {
            return _parser;
        }
    }

    private int lv_;
    public int Lv {
        get {
            return lv_;
        }
        set {
            lv_ = value;
        }
    }

    private int star_;
    public int Star {
        get {
            return star_;
        }
        set {
            star_ = value;
        }
    }

    private int hpPercent_;
    public int HpPercent {
        get {
            return hpPercent_;
        }
        set {
            hpPercent_ = value;
        }
    }

    /// <summary>
    /// False is the default and is never written, so a hero read back with no tag 32 is not
    /// rescued.
    /// </summary>
    private bool isRescued_;
    public bool IsRescued {
        get {
            return isRescued_;
        }
        set {
            isRescued_ = value;
        }
    }

    private int cid_;
    public int Cid {
        get {
            return cid_;
        }
        set {
            cid_ = value;
        }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        if (Lv != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(Lv);
        }
        if (Star != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(Star);
        }
        if (HpPercent != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(HpPercent);
        }
        // True goes out as tag 32 followed by the single byte 1.
        if (IsRescued) {
            output.WriteRawTag(32);
            output.WriteBool(IsRescued);
        }
        if (Cid != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(Cid);
        }
    }

    /// <summary>
    /// A hero with Lv 5, Star 3, HpPercent 100 and Cid 12 costs 2 + 2 + 2 + 2 = 8 bytes, because
    /// each of these values fits in one varint byte.
    /// </summary>
    public int CalculateSize() {
        int num = 0;
        if (Lv != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Lv);
        }
        if (Star != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Star);
        }
        if (HpPercent != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(HpPercent);
        }
        // A fixed 2 bytes, one for the tag and one for the bool, matching WriteTo.
        if (IsRescued) {
            num += 2;
        }
        if (Cid != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Cid);
        }
        return num;
    }

    public void Disposer() {
        lv_ = 0;
        star_ = 0;
        hpPercent_ = 0;
        isRescued_ = false;
        cid_ = 0;
    }

    /// <summary>
    /// A later occurrence of a tag overwrites the earlier one. ReadTag returns 0 at the end of the
    /// input, or at the end of the enclosing length-limited hero entry, which ends the loop.
    /// </summary>
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
        uint num;
        while ((num = input.ReadTag()) != 0) {
            switch(num) {
            default: {
                    input.SkipLastField();
                    continue;
                }
            case 8: {
                    Lv = input.ReadInt32();
                    continue;
                }
            case 16: {
                    Star = input.ReadInt32();
                    continue;
                }
            case 24: {
                    HpPercent = input.ReadInt32();
                    continue;
                }
            case 32: {
                    IsRescued = input.ReadBool();
                    continue;
                }
            case 40: {
                    Cid = input.ReadInt32();
                    continue;
                }
            }
        }
    }

    private static readonly Google.Protobuf.MessageParser<Data.BattleHeroRecord> _parser = new Google.Protobuf.MessageParser<Data.BattleHeroRecord>((() => MessagePool.Instance.Fetch(typeof(Data.BattleHeroRecord)) as Data.BattleHeroRecord));
}
}
