/*
 * Defines the protobuf messages for one city record. CityInfo_DBComponent holds a city id plus two
 * lists: GoodsBuyRecord entries as field 2 and CityGoods entries as field 3. Both element types
 * derive from Hotfix.Disposer and are fetched from MessagePool by their parsers, so parsing a
 * CityInfo_DBComponent pulls every nested record from the pool. Each message writes only its
 * non-zero fields, sizes itself by the same conditions, and reads by looping over tags and
 * skipping unknown ones. Every type has a Disposer that clears its own fields, and the element
 * types call it from Dispose.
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
    /// A pooled record with three int32 fields, fields 1 to 3. Dispose zeroes them after the base
    /// disposal, and the IsDisposed guard makes repeat calls do nothing.
    /// </summary>
    [global::Base.Pool]
    public class GoodsBuyRecord : global::Hotfix.Disposer, pb::IMessage {
        private int cid_;
        private int priceLv_;
        private int count_;

        /// <summary>
        /// The factory fetches from the pool; fields missing from the input are not reset by
        /// MergeFrom.
        /// </summary>
        public static pb::MessageParser<GoodsBuyRecord> Parser => _parser; private static readonly pb::MessageParser<global::Data.GoodsBuyRecord> _parser = new pb::MessageParser<global::Data.GoodsBuyRecord>(() => (GoodsBuyRecord)MessagePool.Instance.Fetch(typeof(GoodsBuyRecord)));

        public int Cid {
            get {
                return cid_;
            }
            set {
                cid_ = value;
            }
        }

        public int PriceLv {
            get {
                return priceLv_;
            }
            set {
                priceLv_ = value;
            }
        }

        public int Count {
            get {
                return count_;
            }
            set {
                count_ = value;
            }
        }


        /// <summary>
        /// Zero values are omitted; tags 8, 16 and 24 are fields 1 to 3 with the varint wire type.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
            if (Cid != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Cid);
            }

            if (PriceLv != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(PriceLv);
            }

            if (Count != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(Count);
            }
        }

        /// <summary>
        /// For example, Cid = 200 and Count = 5 give (1 + 2) + (1 + 1) = 5 bytes, and a zero
        /// PriceLv adds nothing.
        /// </summary>
        public int CalculateSize() {
            var num1 = 0;
            if (Cid != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt32Size(Cid);
            }

            if (PriceLv != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt32Size(PriceLv);
            }

            if (Count != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
            }

            return num1;
        }

        public void Disposer() {
            cid_ = 0;
            priceLv_ = 0;
            count_ = 0;
        }

        /// <summary>
        /// A record written with Count 0 carries no tag 24, so after reading, Count keeps the value
        /// the instance already held, which is 0 after Disposer.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                switch (num) {
                    default:
                        input.SkipLastField();
                        continue;
                    case 8U: {
                        Cid = input.ReadInt32();
                        continue;
                    }
                    case 16U: {
                        PriceLv = input.ReadInt32();
                        continue;
                    }
                    case 24U: {
                        Count = input.ReadInt32();
                        continue;
                    }
                }
            }
        }

        public override void Dispose() {
            if (IsDisposed) {
                return;
            }

            base.Dispose();
            Disposer();
        }
    }

    /// <summary>
    /// A pooled record with Cid as field 1 and CurCount as field 2, following the same pooling and
    /// Dispose pattern as GoodsBuyRecord.
    /// </summary>
    [global::Base.Pool]
    public class CityGoods : global::Hotfix.Disposer, pb::IMessage {
        private int cid_;
        private int curCount_;

        public static pb::MessageParser<CityGoods> Parser => _parser; private static readonly pb::MessageParser<global::Data.CityGoods> _parser = new pb::MessageParser<global::Data.CityGoods>(() => (CityGoods)MessagePool.Instance.Fetch(typeof(CityGoods)));

        public int Cid {
            get {
                return cid_;
            }
            set {
                cid_ = value;
            }
        }

        public int CurCount {
            get {
                return curCount_;
            }
            set {
                curCount_ = value;
            }
        }


        /// <summary>
        /// A CurCount of 0 is not written, so a reader sees it only as the default.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
            if (Cid != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Cid);
            }

            if (CurCount != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(CurCount);
            }
        }

        /// <summary>
        /// One tag byte plus the varint size for each non-zero field; for example, Cid = 1 and
        /// CurCount = 0 give 2 bytes.
        /// </summary>
        public int CalculateSize() {
            var num1 = 0;
            if (Cid != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt32Size(Cid);
            }

            if (CurCount != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt32Size(CurCount);
            }

            return num1;
        }

        public void Disposer() {
            cid_ = 0;
            curCount_ = 0;
        }

        /// <summary>
        /// Unknown tags are skipped; a repeated tag 8 or 16 keeps the last value.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                switch (num) {
                    default:
                        input.SkipLastField();
                        continue;
                    case 8U: {
                        Cid = input.ReadInt32();
                        continue;
                    }
                    case 16U: {
                        CurCount = input.ReadInt32();
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// The guard stops a second disposal from running the base logic again; the fields are
        /// cleared after it.
        /// </summary>
        public override void Dispose() {
            if (IsDisposed) {
                return;
            }

            base.Dispose();
            Disposer();
        }
    }

    /// <summary>
    /// Stores a city id as field 1 plus the two record lists; it does not derive from
    /// Hotfix.Disposer, so reset goes through its own Disposer method.
    /// </summary>
    public class CityInfo_DBComponent : pb::IMessage {
        private int cityid_;

        public static pb::MessageParser<CityInfo_DBComponent> Parser => _parser; private static readonly pb::MessageParser<global::Data.CityInfo_DBComponent> _parser = new pb::MessageParser<global::Data.CityInfo_DBComponent>(() => (CityInfo_DBComponent)MessagePool.Instance.Fetch(typeof(CityInfo_DBComponent)));

        public int Cityid {
            get {
                return cityid_;
            }
            set {
                cityid_ = value;
            }
        }

        public pbc::RepeatedField<global::Data.GoodsBuyRecord> BuyRecords {
            get {
                return buyRecords_;
            }
            set {
                buyRecords_ = value;
            }
        }

        public pbc::RepeatedField<global::Data.CityGoods> Goodses {
            get {
                return goodses_;
            }
            set {
                goodses_ = value;
            }
        }


        /// <summary>
        /// Cityid is written first, then all BuyRecords, then all Goodses; each element becomes a
        /// tag, a length prefix, then that element's own WriteTo output.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
            if (Cityid != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Cityid);
            }

            buyRecords_.WriteTo(output, _repeated_buyRecords_codec);
            goodses_.WriteTo(output, _repeated_goodses_codec);
        }

        /// <summary>
        /// The sizes from the repeated codecs include each element's tag byte and length prefix.
        /// </summary>
        public int CalculateSize() {
            var num1 = 0;
            if (Cityid != 0) {
                num1 += 1 + pb::CodedOutputStream.ComputeInt32Size(Cityid);
            }

            num1 += buyRecords_.CalculateSize(_repeated_buyRecords_codec);
            num1 += goodses_.CalculateSize(_repeated_goodses_codec);
            return num1;
        }

        /// <summary>
        /// Resets Cityid and empties both lists while keeping the same list instances.
        /// </summary>
        public void Disposer() {
            cityid_ = 0;
            buyRecords_.Clear();
            goodses_.Clear();
        }

        /// <summary>
        /// Tags 18 and 26 are fields 2 and 3, length-delimited; each one appends a single element,
        /// so reading into an instance that already has entries adds to them.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                switch (num) {
                    default:
                        input.SkipLastField();
                        continue;
                    case 8U: {
                        Cityid = input.ReadInt32();
                        continue;
                    }
                    case 18U: {
                        buyRecords_.AddEntriesFrom(input, _repeated_buyRecords_codec);
                        continue;
                    }
                    case 26U: {
                        goodses_.AddEntriesFrom(input, _repeated_goodses_codec);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Tag 18 is bound to GoodsBuyRecord.Parser and tag 26 to CityGoods.Parser. The instance
        /// fields declared below are still set before any method runs.
        /// </summary>
        private static readonly pb::FieldCodec<global::Data.GoodsBuyRecord> _repeated_buyRecords_codec = pb::FieldCodec.ForMessage<global::Data.GoodsBuyRecord>(18U, global::Data.GoodsBuyRecord.Parser);
        private pbc::RepeatedField<global::Data.GoodsBuyRecord> buyRecords_ = new pbc::RepeatedField<global::Data.GoodsBuyRecord>();

        private static readonly pb::FieldCodec<global::Data.CityGoods> _repeated_goodses_codec = pb::FieldCodec.ForMessage<global::Data.CityGoods>(26U, global::Data.CityGoods.Parser);
        private pbc::RepeatedField<global::Data.CityGoods> goodses_ = new pbc::RepeatedField<global::Data.CityGoods>();
    }
}
#endregion

#endregion Designer generated code
