/*
 * Describes one item on sale in a guild shop as an id (Cid) and a count, nested inside
 * GuildStore's list. Both fields are plain varints, written only when non-zero.
 */
namespace Data {
/// <summary>
/// 公会商店 商品
/// </summary>
public class GuildStoreItem : Google.Protobuf.IMessage {
    public static Google.Protobuf.MessageParser<global::Data.GuildStoreItem> Parser {
        get {
            return _parser;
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

    private int count_;
    public int Count {
        get {
            return count_;
        }
        set {
            count_ = value;
        }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        if (Cid != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(Cid);
        }
        if (Count != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(Count);
        }
    }

    /// <summary>
    /// An item with Cid 7 and Count 0 costs 2 bytes: one tag byte and one varint byte, with the
    /// zero count left out.
    /// </summary>
    public int CalculateSize() {
        int num = 0;
        if (Cid != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Cid);
        }
        if (Count != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Count);
        }
        return num;
    }

    /// <summary>
    /// After reset the item serialises to zero bytes.
    /// </summary>
    public void Disposer() {
        cid_ = 0;
        count_ = 0;
    }

    /// <summary>
    /// Tag 8 reads Cid and continues, while tag 16 breaks out of the switch to the Count read
    /// below. Unknown tags are skipped, so each pass of the loop consumes exactly one field.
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
                    Cid = input.ReadInt32();
                    continue;
                }
            case 16: {
                    break;
                }
            }
            Count = input.ReadInt32();
        }
    }

    private static readonly Google.Protobuf.MessageParser<Data.GuildStoreItem> _parser = new Google.Protobuf.MessageParser<Data.GuildStoreItem>((() => MessagePool.Instance.Fetch(typeof(Data.GuildStoreItem)) as Data.GuildStoreItem));
}
}
