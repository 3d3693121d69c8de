/*
 * Reads and writes a reply holding an error code in field 1 and a list of report messages in field
 * 2, using the protobuf wire format. WriteTo and CalculateSize follow the same rules for skipping
 * zero values, so the size always counts exactly the bytes that WriteTo emits. MergeFrom adds to
 * whatever the object already holds, and Disposer returns it to the state of a new instance.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Data {
    public class G2C_GetReportsResponse : IMessage  {
        public static MessageParser<G2C_GetReportsResponse> Parser { get { return _parser; } }

        private int errorCode_;

        /// <summary>
        /// The factory fetches an object from MessagePool instead of constructing one, so a parsed
        /// message may be a reused object.
        /// </summary>
        private static readonly MessageParser<G2C_GetReportsResponse> _parser = new MessageParser<G2C_GetReportsResponse>(() => (G2C_GetReportsResponse) MessagePool.Instance.Fetch(typeof(G2C_GetReportsResponse)));

        private Google.Protobuf.Collections.RepeatedField<ReportInfo> reports_ = new Google.Protobuf.Collections.RepeatedField<ReportInfo>();

        /// <summary>
        /// Tag 18 is field 2 with the length-delimited wire type ((2 &lt;&lt; 3) | 2). Each report
        /// is written as its own tagged, length-prefixed entry, because message fields cannot be
        /// packed.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<ReportInfo> _repeated_reports_codec
            = Google.Protobuf.FieldCodec.ForMessage(18, ReportInfo.Parser);

        public G2C_GetReportsResponse() {

        }

        public int ErrorCode {
            get { return errorCode_; }
            set {
                errorCode_ = value;
            }
        }

        public Google.Protobuf.Collections.RepeatedField<Data.ReportInfo> Reports
        {
            get { return reports_; }
            set { reports_ = value; }
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            // Zero is the proto3 default, so it is left off the wire. A reader that never sees tag
            // 8 keeps ErrorCode at 0.
            if (ErrorCode != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(ErrorCode);
            }
            reports_.WriteTo(output, _repeated_reports_codec);
        }

        public int CalculateSize() {
            var size = 0;
            if (ErrorCode != 0) {
                // This is one byte for tag 8 plus the varint: ErrorCode 5 adds 2, 300 adds 3, and
                // any negative value adds 11 because int32 is sign-extended to ten bytes.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
            }
            size += reports_.CalculateSize(_repeated_reports_codec);    
            return size;
        }

        public void Disposer() {
            errorCode_ = 0;
            reports_.Clear();
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop. Fields are applied in
            // stream order, so a repeated ErrorCode keeps the last value.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        // Unknown tags are skipped and dropped, so a field this class does not
                        // know is lost instead of failing the read.
                        input.SkipLastField();
                        break;
                    case 8: {
                        ErrorCode = input.ReadInt32();
                        break;
                    }
                    case 18: {
                        // This appends rather than replaces: each tag-18 entry adds one report to
                        // the list.
                        reports_.AddEntriesFrom(input, _repeated_reports_codec);
                        break;
                    }
                }
            }
        }
    }

}
