/*
 * Carries one guild shop record of an operation code, an item id, a count and a name as a flat
 * protobuf message. Parser builds instances through MessagePool, and MergeFrom fills them tag by
 * tag. CalculateSize and WriteTo must agree field for field so that the size reported matches the
 * bytes written. Disposer returns every field to its zero value.
 */
namespace Data {
/// <summary>
/// 公会商店记录
/// </summary>
public class GuildStoreRecord : Google.Protobuf.IMessage {
    public static Google.Protobuf.MessageParser<global::Data.GuildStoreRecord> Parser {
        get {
            return _parser;
        }
    }

    private int op_;
    public int Op {
        get {
            return op_;
        }
        set {
            op_ = value;
        }
    }

    private int itemId_;
    public int ItemId {
        get {
            return itemId_;
        }
        set {
            itemId_ = value;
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

    /// <summary>
    /// Never null: the setter turns null into an empty string, so WriteTo and CalculateSize can
    /// test Name.Length without a null check.
    /// </summary>
    private string name_ = "";
    public string Name {
        get {
            return name_;
        }
        set {
            name_ = value == null ? string.Empty : value;
        }
    }

    /// <summary>
    /// Each field is written only when it differs from its default, as a one-byte tag followed by
    /// the value. Tag 8 is field 1 as a varint, and tag 34 is field 4 as length-delimited text.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        if (Op != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(Op);
        }
        if (ItemId != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(ItemId);
        }
        if (Count != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(Count);
        }
        if (Name.Length != 0) {
            output.WriteRawTag(34);
            output.WriteString(Name);
        }
    }

    /// <summary>
    /// Mirrors WriteTo with one byte per tag plus the encoded value. Op = 300 costs 1 + 2 = 3
    /// bytes, and an all-default record costs 0.
    /// </summary>
    public int CalculateSize() {
        int num = 0;
        if (Op != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Op);
        }
        if (ItemId != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ItemId);
        }
        if (Count != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Count);
        }
        if (Name.Length != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
        }
        return num;
    }

    public void Disposer() {
        op_ = 0;
        itemId_ = 0;
        count_ = 0;
        name_ = "";
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
        uint num;
        // ReadTag returns 0 at the end of the input, which ends the loop. Tags this type does not
        // know are skipped, and a tag seen twice keeps the last value read.
        while ((num = input.ReadTag()) != 0) {
            switch(num) {
            default: {
                    input.SkipLastField();
                    continue;
                }
            case 8: {
                    Op = input.ReadInt32();
                    continue;
                }
            case 16: {
                    ItemId = input.ReadInt32();
                    continue;
                }
            case 24: {
                    Count = input.ReadInt32();
                    continue;
                }
            case 34: {
                    Name = input.ReadString();
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// The Fetch result is cast with as, so an object of any other type comes back as null.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<Data.GuildStoreRecord> _parser = new Google.Protobuf.MessageParser<Data.GuildStoreRecord>((() => MessagePool.Instance.Fetch(typeof(Data.GuildStoreRecord)) as Data.GuildStoreRecord));
}
}
