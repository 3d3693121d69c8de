/*
 * Defines MailInfo, a protobuf message with twelve fields mixing integers, strings, an enum and
 * three repeated numeric lists, and PlayerMail_DBComponent, which stores a list of Data.Mail
 * messages as field 1. Both parsers create instances through MessagePool.Instance.Fetch. WriteTo
 * emits the fields in field-number order and leaves out zeros, empty strings and empty lists.
 * CalculateSize applies the same conditions, so its total matches the bytes WriteTo produces.
 * MergeFrom assigns only what appears in the input, and Disposer returns every field to its
 * default so a pooled instance can be reused.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Data {

    public class MailInfo : pb::IMessage {
        private long id_;
        private int globalIndex_;
        private long sendTime_;
        private string des_ = "";
        /// <summary>
        /// The repeated fields are created once per instance; Disposer empties them instead of
        /// replacing them.
        /// </summary>
        private pbc::RepeatedField<int> awards_ = new pbc::RepeatedField<int>();
        private global::Data.MailType mailType_;
        private string senderName_ = "";
        private string title_ = "";
        private int acType_;
        private pbc::RepeatedField<long> params1_ = new pbc::RepeatedField<long>();
        private string otherStr_ = "";
        private pbc::RepeatedField<int> params2_ = new pbc::RepeatedField<int>();

        /// <summary>
        /// Instances come from the pool; since MergeFrom only overwrites the fields it reads, a
        /// fetched instance shows defaults only if it was reset beforehand.
        /// </summary>
        public static pb::MessageParser<MailInfo> Parser => _parser; private static readonly pb::MessageParser<global::Data.MailInfo> _parser = new pb::MessageParser<global::Data.MailInfo>(() => (MailInfo)MessagePool.Instance.Fetch(typeof(MailInfo)));

        public long Id {
            get {
                return id_;
            }
            set {
                id_ = value;
            }
        }

        public int GlobalIndex {
            get {
                return globalIndex_;
            }
            set {
                globalIndex_ = value;
            }
        }

        public long SendTime {
            get {
                return sendTime_;
            }
            set {
                sendTime_ = value;
            }
        }

        /// <summary>
        /// The string setters turn null into empty, so the Length checks in WriteTo and
        /// CalculateSize always get a non-null string when the value was set through the property.
        /// </summary>
        public string Des {
            get {
                return des_;
            }
            set {
                des_ = value == null ? string.Empty : value;
            }
        }

        public pbc::RepeatedField<int> Awards {
            get {
                return awards_;
            }
            set {
                awards_ = value;
            }
        }

        public global::Data.MailType MailType {
            get {
                return mailType_;
            }
            set {
                mailType_ = value;
            }
        }

        public string SenderName {
            get {
                return senderName_;
            }
            set {
                senderName_ = value == null ? string.Empty : value;
            }
        }

        public string Title {
            get {
                return title_;
            }
            set {
                title_ = value == null ? string.Empty : value;
            }
        }

        public int AcType {
            get {
                return acType_;
            }
            set {
                acType_ = value;
            }
        }

        public pbc::RepeatedField<long> Params1 {
            get {
                return params1_;
            }
            set {
                params1_ = value;
            }
        }

        public string OtherStr {
            get {
                return otherStr_;
            }
            set {
                otherStr_ = value == null ? string.Empty : value;
            }
        }

        public pbc::RepeatedField<int> Params2 {
            get {
                return params2_;
            }
            set {
                params2_ = value;
            }
        }


        /// <summary>
        /// Tags are (field &lt;&lt; 3) | wire type: 8, 16 and 24 are varint fields 1 to 3, and 34
        /// is field 4 as a length-delimited string.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
            if (Id != 0L) {
                output.WriteRawTag(8);
                output.WriteInt64(Id);
            }

            if (GlobalIndex != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(GlobalIndex);
            }

            if (SendTime != 0L) {
                output.WriteRawTag(24);
                output.WriteInt64(SendTime);
            }

            if (Des.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(Des);
            }

            // The Awards codec uses tag 42, so a list that is not empty is written as one packed
            // block: the tag, the total byte length, then each value as a varint. An empty list
            // writes nothing.
            awards_.WriteTo(output, _repeated_awards_codec);
            // The enum is compared with the number 0, so a MailType whose value is 0 is never
            // written.
            if (MailType != 0) {
                output.WriteRawTag(48);
                output.WriteEnum((int) MailType);
            }

            if (SenderName.Length != 0) {
                output.WriteRawTag(58);
                output.WriteString(SenderName);
            }

            if (Title.Length != 0) {
                output.WriteRawTag(66);
                output.WriteString(Title);
            }

            if (AcType != 0) {
                output.WriteRawTag(72);
                output.WriteInt32(AcType);
            }

            // Params1 is packed as field 10 under tag 82, with each long as a varint.
            params1_.WriteTo(output, _repeated_params1_codec);
            if (OtherStr.Length != 0) {
                output.WriteRawTag(90);
                output.WriteString(OtherStr);
            }

            // Params2 is packed as field 12 under tag 98.
            params2_.WriteTo(output, _repeated_params2_codec);
        }

        /// <summary>
        /// Each scalar adds one tag byte plus its encoded size, and a string's size includes its
        /// length prefix; for example, Title "Hi" costs 1 + 1 + 2 = 4 bytes. The repeated fields
        /// add their packed sizes, which include the tag and length.
        /// </summary>
        public int CalculateSize() {
            var num1 = 0;
            if (Id != 0L) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
            }

            if (GlobalIndex != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt32Size(GlobalIndex);
            }

            if (SendTime != 0L) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt64Size(SendTime);
            }

            if (Des.Length != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeStringSize(Des);
            }

            num1 += awards_.CalculateSize(_repeated_awards_codec);
            if (MailType != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MailType);
            }

            if (SenderName.Length != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeStringSize(SenderName);
            }

            if (Title.Length != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
            }

            if (AcType != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt32Size(AcType);
            }

            num1 += params1_.CalculateSize(_repeated_params1_codec);
            if (OtherStr.Length != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeStringSize(OtherStr);
            }

            num1 += params2_.CalculateSize(_repeated_params2_codec);
            return num1;
        }

        /// <summary>
        /// MailType goes back to MailType.None, the strings to empty and the lists to empty,
        /// matching the starting values.
        /// </summary>
        public void Disposer() {
            id_ = 0L;
            globalIndex_ = 0;
            sendTime_ = 0L;
            des_ = "";
            awards_.Clear();
            mailType_ = MailType.None;
            senderName_ = "";
            title_ = "";
            acType_ = 0;
            params1_.Clear();
            otherStr_ = "";
            params2_.Clear();
        }

        /// <summary>
        /// Tags not listed are skipped, and strings are assigned through their setters.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                switch (num) {
                    default:
                        input.SkipLastField();
                        continue;
                    case 8U: {
                        Id = input.ReadInt64();
                        continue;
                    }
                    case 16U: {
                        GlobalIndex = input.ReadInt32();
                        continue;
                    }
                    case 24U: {
                        SendTime = input.ReadInt64();
                        continue;
                    }
                    case 34U: {
                        Des = input.ReadString();
                        continue;
                    }
                    // Field 5 arrives either packed (42) or as a single varint (40);
                    // AddEntriesFrom handles both and appends to the existing list.
                    case 42U:
                    case 40U: {
                        awards_.AddEntriesFrom(input, _repeated_awards_codec);
                        continue;
                    }
                    case 48U: {
                        // Whatever number is read is cast to MailType and stored directly,
                        // including numbers with no named member.
                        mailType_ = (global::Data.MailType) input.ReadEnum();
                        continue;
                    }
                    case 58U: {
                        SenderName = input.ReadString();
                        continue;
                    }
                    case 66U: {
                        Title = input.ReadString();
                        continue;
                    }
                    case 72U: {
                        AcType = input.ReadInt32();
                        continue;
                    }
                    // Field 10 arrives packed (82) or as a single int64 (80); both append.
                    case 82U:
                    case 80U: {
                        params1_.AddEntriesFrom(input, _repeated_params1_codec);
                        continue;
                    }
                    case 90U: {
                        OtherStr = input.ReadString();
                        continue;
                    }
                    // Field 12 arrives packed (98) or as a single int32 (96); both append.
                    case 98U:
                    case 96U: {
                        params2_.AddEntriesFrom(input, _repeated_params2_codec);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Codec tags with wire type 2 select packed encoding when writing.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_awards_codec = pb::FieldCodec.ForInt32(42U);
        private static readonly pb::FieldCodec<long> _repeated_params1_codec = pb::FieldCodec.ForInt64(82U);
        private static readonly pb::FieldCodec<int> _repeated_params2_codec = pb::FieldCodec.ForInt32(98U);
    }

    /// <summary>
    /// Wraps a list of Data.Mail messages as field 1, length-delimited under tag 10; each entry is
    /// parsed by Data.Mail.Parser.
    /// </summary>
    public class PlayerMail_DBComponent : pb::IMessage {
        public static pb::MessageParser<PlayerMail_DBComponent> Parser => _parser; private static readonly pb::MessageParser<global::Data.PlayerMail_DBComponent> _parser = new pb::MessageParser<global::Data.PlayerMail_DBComponent>(() => (PlayerMail_DBComponent)MessagePool.Instance.Fetch(typeof(PlayerMail_DBComponent)));

        public pbc::RepeatedField<global::Data.Mail> Mails {
            get {
                return mails_;
            }
            set {
                mails_ = value;
            }
        }

        private pbc::RepeatedField<global::Data.Mail> mails_ = new pbc::RepeatedField<global::Data.Mail>();

        private static readonly pb::FieldCodec<global::Data.Mail> _repeated_mails_codec = pb::FieldCodec.ForMessage<global::Data.Mail>(10U, global::Data.Mail.Parser);

        public void WriteTo(pb::CodedOutputStream output) {
            mails_.WriteTo(output, _repeated_mails_codec);
        }

        public int CalculateSize() {
            var num1 = 0 + mails_.CalculateSize(_repeated_mails_codec);
            return num1;
        }

        /// <summary>
        /// Empties the list but keeps the same list instance.
        /// </summary>
        public void Disposer() {
            mails_.Clear();
        }

        /// <summary>
        /// Each tag-10 entry appends one Mail, so the list grows across merges instead of being
        /// replaced.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                switch (num) {
                    default:
                        input.SkipLastField();
                        continue;
                    case 10U: {
                        mails_.AddEntriesFrom(input, _repeated_mails_codec);
                        continue;
                    }
                }
            }
        }
    }
}
#endregion

#endregion Designer generated code
