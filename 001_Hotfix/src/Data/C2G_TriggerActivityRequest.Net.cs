/*
 * Encodes and decodes a request that names an activity, an operation code and two lists of 64-bit
 * numbers, in protobuf fields 1 to 4. WriteTo, CalculateSize and MergeFrom walk the same four
 * fields in the same order. Zero values and empty lists produce no bytes at all. Disposer clears
 * all four fields, so an object that MessagePool hands out again carries nothing from its previous
 * use.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Data {
    public class C2G_TriggerActivityRequest : IMessage  {
        public static MessageParser<C2G_TriggerActivityRequest> Parser { get { return _parser; } }

        private int activityId_;

        private static readonly MessageParser<C2G_TriggerActivityRequest> _parser = new MessageParser<C2G_TriggerActivityRequest>(() => (C2G_TriggerActivityRequest) MessagePool.Instance.Fetch(typeof(C2G_TriggerActivityRequest)));

        private int op_;

        private Google.Protobuf.Collections.RepeatedField<long> array1_ = new Google.Protobuf.Collections.RepeatedField<long>();

        /// <summary>
        /// Tag 26 is field 3 with the length-delimited wire type, so Array1 is written packed: one
        /// tag, one length, then the varints back to back.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<long> _repeated_array1_codec
            = Google.Protobuf.FieldCodec.ForInt64(26);

        private Google.Protobuf.Collections.RepeatedField<long> array2_ = new Google.Protobuf.Collections.RepeatedField<long>();

        /// <summary>
        /// Tag 34 is field 4, packed in the same way; the unpacked form of this field uses tag 32.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<long> _repeated_array2_codec
            = Google.Protobuf.FieldCodec.ForInt64(34);

        public C2G_TriggerActivityRequest() {

        }

        /// <summary>
        /// 活动id
        /// </summary>
        public int ActivityId {
            get { return activityId_; }
            set {
                activityId_ = value;
            }
        }

        public int Op {
            get { return op_; }
            set {
                op_ = value;
            }
        }

        public Google.Protobuf.Collections.RepeatedField<long> Array1
        {
            get { return array1_; }
            set { array1_ = value; }
        }

        public Google.Protobuf.Collections.RepeatedField<long> Array2
        {
            get { return array2_; }
            set { array2_ = value; }
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            // ActivityId and Op are left out when they are zero, so on the receiving side 0 cannot
            // be told apart from a value that was never set.
            if (ActivityId != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(ActivityId);
            }
            if (Op != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(Op);
            }
            // An empty list writes nothing. Otherwise {1, 300} becomes tag 26, length 3, then 1
            // and 300 as varints, five bytes in all.
            array1_.WriteTo(output, _repeated_array1_codec);
            array2_.WriteTo(output, _repeated_array2_codec);
        }

        public int CalculateSize() {
            var size = 0;
            if (ActivityId != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ActivityId);
            }
            if (Op != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Op);
            }

            // This adds the tag, the length prefix and each element's varint size, matching the
            // bytes WriteTo emits; an empty list adds 0.
            size += array1_.CalculateSize(_repeated_array1_codec);
            size += array2_.CalculateSize(_repeated_array2_codec);
            return size;
        }

        public void Disposer() {
            activityId_ = 0;
            op_ = 0;
            // Clear empties the list in place and keeps the same RepeatedField object, so a caller
            // still holding a reference taken from Array1 sees it emptied too.
            array1_.Clear();
            array2_.Clear();
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        ActivityId = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        Op = input.ReadInt32();
                        break;
                    }
                    // Both tags reach the same call: 26 is the packed form and 24 is one unpacked
                    // varint element. AddEntriesFrom reads either form and appends to what the
                    // list already holds.
                    case 26:
                    case 24: {
                        array1_.AddEntriesFrom(input, _repeated_array1_codec);
                        break;
                    }
                    // Field 4 uses the same pairing: 34 is packed and 32 is unpacked.
                    case 34:
                    case 32: {
                        array2_.AddEntriesFrom(input, _repeated_array2_codec);
                        break;
                    }
                }
            }
        }
    }

}
