/*
 * Defines a protobuf request carrying a list of int32 item ids as field 1, written as one packed
 * block and read in either packed or unpacked form. Parser takes instances from MessagePool, and
 * Disposer empties the list so a reused instance starts with no ids.
 */
namespace Data
{
    public class C2G_PickupItemRequest : Google.Protobuf.IMessage
    {
        private Google.Protobuf.Collections.RepeatedField<global::System.Int32> itemIds_ = new Google.Protobuf.Collections.RepeatedField<global::System.Int32>();
        public static Google.Protobuf.MessageParser<C2G_PickupItemRequest> Parser { get { return _parser; } }
        public Google.Protobuf.Collections.RepeatedField<global::System.Int32> ItemIds
        {
            get { return itemIds_; }
            set
            {
                itemIds_ = value;
            }
        }
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // An empty list writes nothing; otherwise codec tag 10 gives one tag byte, a length
            // prefix and then the varints.
            itemIds_.WriteTo(output, _repeated_itemIds_codec);
        }
        //	计算这个对象的字节数
        public int CalculateSize()
        {
            int size = 0;
            size += itemIds_.CalculateSize(_repeated_itemIds_codec);

            return size;
        }
        //清理posolt对象池中的属性值
        public void Disposer()
        {
            itemIds_.Clear();
        }
        //反序列化
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        input.SkipLastField();
                        break;
                    // Tag 8 is a lone unpacked id and tag 10 a packed block; both append, so ids
                    // from an earlier use remain unless Disposer cleared the list.
                    case 8:
                    case 10:
                        {
                            itemIds_.AddEntriesFrom(input, _repeated_itemIds_codec);
                            break;
                        }
                }
            }
        }
        #region Static
        private static readonly Google.Protobuf.MessageParser<C2G_PickupItemRequest> _parser = new Google.Protobuf.MessageParser<C2G_PickupItemRequest>(() => (C2G_PickupItemRequest)MessagePool.Instance.Fetch(typeof(C2G_PickupItemRequest)));
        private static readonly Google.Protobuf.FieldCodec<global::System.Int32> _repeated_itemIds_codec = Google.Protobuf.FieldCodec.ForInt32(10);
        #endregion
    }
}
