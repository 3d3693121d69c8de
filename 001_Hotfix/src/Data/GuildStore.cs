/*
 * Holds one guild shop: its id and the list of items on sale, each a nested GuildStoreItem.
 * WriteTo and CalculateSize hand the list to the shared codec for field 5, and MergeFrom appends
 * items read through the same codec. Find looks an item up by its id. Disposer clears the list in
 * place rather than replacing it.
 */
namespace Data {
/// <summary>
/// 公会商店
/// </summary>
public class GuildStore : Google.Protobuf.IMessage {
    public static Google.Protobuf.MessageParser<global::Data.GuildStore> Parser {
        get {
            return _parser;
        }
    }

    private int shopId_;
    public int ShopId {
        get {
            return shopId_;
        }
        set {
            shopId_ = value;
        }
    }

    private Google.Protobuf.Collections.RepeatedField<global::Data.GuildStoreItem> sell_ = new Google.Protobuf.Collections.RepeatedField<global::Data.GuildStoreItem>();
    public Google.Protobuf.Collections.RepeatedField<global::Data.GuildStoreItem> Sell {
        get {
            return sell_;
        }
        set {
            sell_ = value;
        }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        if (ShopId != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(ShopId);
        }
        // Each item goes out as its own tag 42 entry with a length prefix, and an empty list
        // writes nothing.
        sell_.WriteTo(output, _repeated_sell_codec);
    }

    public int CalculateSize() {
        int num = 0;
        if (ShopId != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ShopId);
        }
        num += sell_.CalculateSize(_repeated_sell_codec);
        return num;
    }

    public void Disposer() {
        shopId_ = 0;
        sell_.Clear();
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
        uint num;
        while ((num = input.ReadTag()) != 0) {
            switch(num) {
            default: {
                    input.SkipLastField();
                    continue;
                }
            case 8: {
                    ShopId = input.ReadInt32();
                    continue;
                }
            // Tag 42 leaves the switch by break instead of continue, so control reaches the
            // AddEntriesFrom call below. Every other tag continues and never gets there.
            case 42: {
                    break;
                }
            }
            sell_.AddEntriesFrom(input, _repeated_sell_codec);
        }
    }

    /// <summary>
    /// Scans the list in order and returns the first item whose Cid matches, so with duplicate ids
    /// the earlier one wins. Returns null when nothing matches or the list is empty.
    /// </summary>
    public global::Data.GuildStoreItem Find(int itemId) {
        foreach (var item in sell_) {
            if (item.Cid == itemId) {
                return item;
            }
        }
        return null;
    }

    private static readonly Google.Protobuf.MessageParser<Data.GuildStore> _parser = new Google.Protobuf.MessageParser<Data.GuildStore>((() => MessagePool.Instance.Fetch(typeof(Data.GuildStore)) as Data.GuildStore));
    /// <summary>
    /// 42 = 5 &lt;&lt; 3 | 2, which is field 5 with the length-delimited wire type.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::Data.GuildStoreItem> _repeated_sell_codec = Google.Protobuf.FieldCodec.ForMessage(42u, global::Data.GuildStoreItem.Parser);
}
}
