/*
 * Encodes and decodes the answer to an activity trigger: an error code in field 1, a list of
 * 32-bit award ids in field 2 and a list of 64-bit numbers in field 3. Both lists are written
 * packed, and reading accepts both the packed and unpacked forms. WriteTo and CalculateSize must
 * cover the same fields under the same zero-skipping rules. Disposer empties all three fields.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Data {
    public class G2C_TriggerActivityResponse : IMessage  {
        public static MessageParser<G2C_TriggerActivityResponse> Parser { get { return _parser; } }

        private int errorCode_;

        private static readonly MessageParser<G2C_TriggerActivityResponse> _parser = new MessageParser<G2C_TriggerActivityResponse>(() => (G2C_TriggerActivityResponse) MessagePool.Instance.Fetch(typeof(G2C_TriggerActivityResponse)));

        private Google.Protobuf.Collections.RepeatedField<int> awards_ = new Google.Protobuf.Collections.RepeatedField<int>();

        /// <summary>
        /// Tag 18 is field 2, length-delimited, so awards are written packed. A negative id still
        /// costs ten bytes inside the packed block, because int32 varints are sign-extended.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<int> _repeated_awards_codec
            = Google.Protobuf.FieldCodec.ForInt32(18);

        private Google.Protobuf.Collections.RepeatedField<long> array1_ = new Google.Protobuf.Collections.RepeatedField<long>();

        /// <summary>
        /// Field 3 is packed under tag 26, the same layout Array1 uses in the request.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<long> _repeated_array1_codec
            = Google.Protobuf.FieldCodec.ForInt64(26);

        public G2C_TriggerActivityResponse() {

        }

        public int ErrorCode {
            get { return errorCode_; }
            set {
                errorCode_ = value;
            }
        }

        public Google.Protobuf.Collections.RepeatedField<int> Awards
        {
            get { return awards_; }
            set { awards_ = value; }
        }

        public Google.Protobuf.Collections.RepeatedField<long> Array1
        {
            get { return array1_; }
            set { array1_ = value; }
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            // A zero ErrorCode is not written. The reader keeps its own value, so 0 survives the
            // round trip only if the receiving object started with 0.
            if (ErrorCode != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(ErrorCode);
            }
            awards_.WriteTo(output, _repeated_awards_codec);
            array1_.WriteTo(output, _repeated_array1_codec);
        }

        public int CalculateSize() {
            var size = 0;
            if (ErrorCode != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
            }
            // For example, Awards {2, 7} adds 1 tag byte, 1 length byte and 2 data bytes, 4 in
            // all, while an empty Array1 adds 0.
            size += awards_.CalculateSize(_repeated_awards_codec);
            size += array1_.CalculateSize(_repeated_array1_codec);
            return size;
        }

        public void Disposer() {
            errorCode_ = 0;
            awards_.Clear();
            // Both lists are emptied in place rather than replaced, so references taken earlier
            // from Awards or Array1 see the cleared lists.
            array1_.Clear();
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        ErrorCode = input.ReadInt32();
                        break;
                    }
                    // Tag 16 is one unpacked award and tag 18 a packed block. Either way, entries
                    // are appended in the order they arrive, so several blocks are joined into one
                    // list.
                    case 18:
                    case 16: {
                        awards_.AddEntriesFrom(input, _repeated_awards_codec);
                        break;
                    }
                    // Field 3 works the same way: 24 is unpacked and 26 is packed.
                    case 26:
                    case 24: {
                        array1_.AddEntriesFrom(input, _repeated_array1_codec);
                        break;
                    }
                }
            }
        }
    }

}
