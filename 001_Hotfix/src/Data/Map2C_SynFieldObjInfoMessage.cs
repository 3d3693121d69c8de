/*
 * Carries three lists of map objects, cities and monsters in protocol buffer wire format.
 * CalculateSize and WriteTo go through the lists in the same order, each with its own static
 * codec, while MergeFrom reads tags until the input ends and appends each entry to the matching
 * list. Because MergeFrom only appends and the parser takes instances from a shared pool, Disposer
 * must empty the lists before an instance is reused, or old entries would mix with new ones.
 */
using Google.Protobuf;
namespace Data
{
    public class Map2C_SynFieldObjInfoMessage : Google.Protobuf.IMessage
    {
        private Google.Protobuf.Collections.RepeatedField<FieldObjInfo_DBComponent> infos_ = new Google.Protobuf.Collections.RepeatedField<FieldObjInfo_DBComponent>();
        public Google.Protobuf.Collections.RepeatedField<FieldObjInfo_DBComponent> Infos
        {
            get { return infos_; }
            set
            {
                infos_ = value;
            }
        }
        private Google.Protobuf.Collections.RepeatedField<FieldCityInfo> cityInfos_ = new Google.Protobuf.Collections.RepeatedField<FieldCityInfo>();
        public Google.Protobuf.Collections.RepeatedField<FieldCityInfo> CityInfos
        {
            get { return cityInfos_; }
            set
            {
                cityInfos_ = value;
            }
        }
        private Google.Protobuf.Collections.RepeatedField<FieldMonsterComponent> monsterInfos_ = new Google.Protobuf.Collections.RepeatedField<FieldMonsterComponent>();
        public Google.Protobuf.Collections.RepeatedField<FieldMonsterComponent> MonsterInfos
        {
            get { return monsterInfos_; }
            set
            {
                monsterInfos_ = value;
            }
        }

        public static Google.Protobuf.MessageParser<Map2C_SynFieldObjInfoMessage> Parser { get { return _parser; } }

        /// <summary>
        /// Parsing does not construct a fresh message: the factory lambda asks MessagePool.Instance
        /// for one instead of using new.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<Map2C_SynFieldObjInfoMessage> _parser = new Google.Protobuf.MessageParser<Map2C_SynFieldObjInfoMessage>(() => (Map2C_SynFieldObjInfoMessage)MessagePool.Instance.Fetch(typeof(Map2C_SynFieldObjInfoMessage)));
        /// <summary>
        /// Each codec tag is the field number shifted left three bits plus wire type 2
        /// (length-delimited): field 1 gives 10, field 2 gives 18, field 3 gives 26, and these must
        /// match the case labels in MergeFrom.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<FieldObjInfo_DBComponent> _repeated_infos_codec
            = Google.Protobuf.FieldCodec.ForMessage(10, FieldObjInfo_DBComponent.Parser);
        private static readonly Google.Protobuf.FieldCodec<FieldCityInfo> _repeated_cityInfos_codec
            = Google.Protobuf.FieldCodec.ForMessage(18, FieldCityInfo.Parser);
        private static readonly Google.Protobuf.FieldCodec<FieldMonsterComponent> _repeated_monsterInfos_codec
            = Google.Protobuf.FieldCodec.ForMessage(26, FieldMonsterComponent.Parser);

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // This order fixes the layout on the wire: all object entries, then cities, then
            // monsters. An empty list writes nothing.
            infos_.WriteTo(output, _repeated_infos_codec);
            cityInfos_.WriteTo(output, _repeated_cityInfos_codec);
            monsterInfos_.WriteTo(output, _repeated_monsterInfos_codec);
        }

        public int CalculateSize()
        {
            // For every entry, each list's size counts its tag, its length prefix and its encoded
            // body, so the total matches the bytes WriteTo produces.
            int size = 0;
            size += infos_.CalculateSize(_repeated_infos_codec);
            size += cityInfos_.CalculateSize(_repeated_cityInfos_codec);
            size += monsterInfos_.CalculateSize(_repeated_monsterInfos_codec);
            return size;
        }

        public void Disposer()
        {
            infos_.Clear();
            cityInfos_.Clear();
            monsterInfos_.Clear();
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 once the input is exhausted, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        {
                            // AddEntriesFrom appends to the existing list instead of replacing it,
                            // so merging into a non-empty message keeps its earlier entries.
                            infos_.AddEntriesFrom(input, _repeated_infos_codec);
                            break;
                        }
                    case 18:
                        {
                            cityInfos_.AddEntriesFrom(input, _repeated_cityInfos_codec);
                            break;
                        }
                    case 26:
                        {
                            monsterInfos_.AddEntriesFrom(input, _repeated_monsterInfos_codec);
                            break;
                        }
                    default:
                        {
                            // Unknown tags are skipped, not rejected, so fields that this class
                            // does not know do not stop parsing.
                            input.SkipLastField();
                            break;
                        }
                }
            }
        }
        public Map2C_SynFieldObjInfoMessage() { }
    }
}
