/*
 * Defines two protobuf messages: EffectSource carries three integer fields, and
 * PlayerEffect_DBComponent holds a list of EffectSource entries as field 1. Both parsers get their
 * instances from MessagePool.Instance.Fetch, so parsing a PlayerEffect_DBComponent also pulls each
 * nested EffectSource from the pool. Zero fields are left out on write, and CalculateSize follows
 * the same rules as WriteTo. MergeFrom sets only the fields found in the input, so Disposer is
 * what brings a reused instance back to all zeros.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Data {
    /// <summary>
    /// A pooled message with three scalar fields; Dispose runs the base disposal and then zeroes
    /// them.
    /// </summary>
    [global::Base.Pool]
    public class EffectSource : global::Hotfix.Disposer, pb::IMessage {
        private long uid_;
        private int cid_;
        private int param1_;

        /// <summary>
        /// The factory takes instances from the pool instead of constructing them, and MergeFrom
        /// does not clear, so any field missing from the input keeps whatever the instance held.
        /// </summary>
        public static pb::MessageParser<EffectSource> Parser => _parser; private static readonly pb::MessageParser<global::Data.EffectSource> _parser = new pb::MessageParser<global::Data.EffectSource>(() => (EffectSource)MessagePool.Instance.Fetch(typeof(EffectSource)));

        public long Uid {
            get {
                return uid_;
            }
            set {
                uid_ = value;
            }
        }

        public int Cid {
            get {
                return cid_;
            }
            set {
                cid_ = value;
            }
        }

        public int Param1 {
            get {
                return param1_;
            }
            set {
                param1_ = value;
            }
        }


        /// <summary>
        /// A zero field is not written; tags 8, 16 and 24 are fields 1 to 3 with the varint wire
        /// type, (field &lt;&lt; 3) | 0.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
            if (Uid != 0L) {
                output.WriteRawTag(8);
                output.WriteInt64(Uid);
            }

            if (Cid != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(Cid);
            }

            if (Param1 != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(Param1);
            }
        }

        /// <summary>
        /// Each present field costs one tag byte plus its varint length; for example, Uid = 300
        /// costs 1 + 2 = 3 bytes, and a negative Cid costs 1 + 10 because negative int32 values are
        /// sign-extended to ten bytes.
        /// </summary>
        public int CalculateSize() {
            var num1 = 0;
            if (Uid != 0L) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt64Size(Uid);
            }

            if (Cid != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt32Size(Cid);
            }

            if (Param1 != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt32Size(Param1);
            }

            return num1;
        }

        public void Disposer() {
            uid_ = 0L;
            cid_ = 0;
            param1_ = 0;
        }

        /// <summary>
        /// The loop reads until tag 0, the end of input, and skips any tag not listed; a field that
        /// appears twice keeps its last value.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                switch (num) {
                    default:
                        input.SkipLastField();
                        continue;
                    case 8U: {
                        Uid = input.ReadInt64();
                        continue;
                    }
                    case 16U: {
                        Cid = input.ReadInt32();
                        continue;
                    }
                    case 24U: {
                        Param1 = input.ReadInt32();
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// The IsDisposed check makes a second call do nothing.
        /// </summary>
        public override void Dispose() {
            if (IsDisposed) {
                return;
            }

            base.Dispose();
            Disposer();
        }
    }

    public class PlayerEffect_DBComponent : pb::IMessage {
        public static pb::MessageParser<PlayerEffect_DBComponent> Parser => _parser; private static readonly pb::MessageParser<global::Data.PlayerEffect_DBComponent> _parser = new pb::MessageParser<global::Data.PlayerEffect_DBComponent>(() => (PlayerEffect_DBComponent)MessagePool.Instance.Fetch(typeof(PlayerEffect_DBComponent)));

        public pbc::RepeatedField<global::Data.EffectSource> Effects {
            get {
                return effects_;
            }
            set {
                effects_ = value;
            }
        }

        private pbc::RepeatedField<global::Data.EffectSource> effects_ = new pbc::RepeatedField<global::Data.EffectSource>();

        /// <summary>
        /// Tag 10 is field 1, length-delimited; each element is written with its own length prefix
        /// and read back through EffectSource.Parser, which takes it from the pool.
        /// </summary>
        private static readonly pb::FieldCodec<global::Data.EffectSource> _repeated_effects_codec = pb::FieldCodec.ForMessage<global::Data.EffectSource>(10U, global::Data.EffectSource.Parser);

        public void WriteTo(pb::CodedOutputStream output) {
            effects_.WriteTo(output, _repeated_effects_codec);
        }

        public int CalculateSize() {
            var num1 = 0 + effects_.CalculateSize(_repeated_effects_codec);
            return num1;
        }

        public void Disposer() {
            effects_.Clear();
        }

        /// <summary>
        /// Each tag-10 entry appends one EffectSource, so merging into a list that is not empty
        /// adds to it.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                switch (num) {
                    default:
                        input.SkipLastField();
                        continue;
                    case 10U: {
                        effects_.AddEntriesFrom(input, _repeated_effects_codec);
                        continue;
                    }
                }
            }
        }
    }
}
#endregion

#endregion Designer generated code
