/*
 * Encodes a player's item data as hand-written protobuf messages on the Google.Protobuf runtime.
 * PlayerItem_DBComponent holds several repeated message lists plus three scalars, and
 * ActivityShopBuyInfo is the element type of one of those lists. Each WriteTo emits fields in
 * ascending field-number order and omits zero scalars and empty lists, and CalculateSize must
 * match it byte for byte. MergeFrom switches on wire tags, appending to lists and overwriting
 * scalars. Parsers draw instances from MessagePool.Instance.Fetch, and Disposer returns each field
 * to the default that WriteTo skips.
 */
using Base;

namespace Data
{
	public class PlayerItem_DBComponent: Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<PlayerItem_DBComponent> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<PlayerItem_DBComponent> _parser = new Google.Protobuf.MessageParser<PlayerItem_DBComponent>(() => (PlayerItem_DBComponent) MessagePool.Instance.Fetch(typeof (PlayerItem_DBComponent)));
		/// <summary>
		/// For length-delimited messages the tag is the field number times eight plus 2, so 10, 18,
		/// 42, 66, 74, 82 and 90 are fields 1, 2, 5, 8, 9, 10 and 11. Four lists share Item.Parser
		/// and differ only by field number, so the list an Item sits in decides the tag it is
		/// written under.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<Item> _repeated_items_codec = Google.Protobuf.FieldCodec.ForMessage<Item>(10, Item.Parser);
		private static readonly Google.Protobuf.FieldCodec<Goods> _repeated_goodses_codec = Google.Protobuf.FieldCodec.ForMessage<Goods>(18, Goods.Parser);
		private static readonly Google.Protobuf.FieldCodec<GoodsDealRecord> _repeated_dealRecords_codec = Google.Protobuf.FieldCodec.ForMessage<GoodsDealRecord>(42, GoodsDealRecord.Parser);
		private static readonly Google.Protobuf.FieldCodec<Item> _repeated_skillChips_codec = Google.Protobuf.FieldCodec.ForMessage<Item>(66, Item.Parser);
		private static readonly Google.Protobuf.FieldCodec<Item> _repeated_skillBooks_codec = Google.Protobuf.FieldCodec.ForMessage<Item>(74, Item.Parser);
		private static readonly Google.Protobuf.FieldCodec<Item> _repeated_heroChips_codec = Google.Protobuf.FieldCodec.ForMessage<Item>(82, Item.Parser);
		private static readonly Google.Protobuf.FieldCodec<ActivityShopBuyInfo> _repeated_acshops_codec = Google.Protobuf.FieldCodec.ForMessage<ActivityShopBuyInfo>(90, ActivityShopBuyInfo.Parser);
		private Google.Protobuf.Collections.RepeatedField<Item> items_ = new Google.Protobuf.Collections.RepeatedField<Item>();

		/// <summary>
		/// The list setters accept any reference, but WriteTo, CalculateSize and Disposer
		/// dereference every list, so none may hold null.
		/// </summary>
		public Google.Protobuf.Collections.RepeatedField<Item> Items {
			get { return items_; }
			set {
				items_ = value;
			}
		}

		private Google.Protobuf.Collections.RepeatedField<Goods> goodses_ = new Google.Protobuf.Collections.RepeatedField<Goods>();

		public Google.Protobuf.Collections.RepeatedField<Goods> Goodses {
			get { return goodses_; }
			set {
				goodses_ = value;
			}
		}

		private int goodsSpaceCount_;

		public int GoodsSpaceCount {
			get {
				return goodsSpaceCount_;
			}
			set {
				goodsSpaceCount_ = value;
			}
		}

		private Google.Protobuf.Collections.RepeatedField<GoodsDealRecord> dealRecords_ = new Google.Protobuf.Collections.RepeatedField<GoodsDealRecord>();

		public Google.Protobuf.Collections.RepeatedField<GoodsDealRecord> DealRecords {
			get { return dealRecords_; }
			set {
				dealRecords_ = value;
			}
		}

		private int beibaoSize_;

		public int BeibaoSize {
			get {
				return beibaoSize_;
			}
			set {
				beibaoSize_ = value;
			}
		}

		private long beibaoTime_;

		public long BeibaoTime {
			get {
				return beibaoTime_;
			}
			set {
				beibaoTime_ = value;
			}
		}


		private Google.Protobuf.Collections.RepeatedField<Item> skillChips_ = new Google.Protobuf.Collections.RepeatedField<Item>();

		public Google.Protobuf.Collections.RepeatedField<Item> SkillChips {
			get { return skillChips_; }
			set {
				skillChips_ = value;
			}
		}

		private Google.Protobuf.Collections.RepeatedField<Item> skillBooks_ = new Google.Protobuf.Collections.RepeatedField<Item>();

		public Google.Protobuf.Collections.RepeatedField<Item> SkillBooks {
			get { return skillBooks_; }
			set {
				skillBooks_ = value;
			}
		}

		private Google.Protobuf.Collections.RepeatedField<Item> heroChips_ = new Google.Protobuf.Collections.RepeatedField<Item>();

		public Google.Protobuf.Collections.RepeatedField<Item> HeroChips {
			get { return heroChips_; }
			set {
				heroChips_ = value;
			}
		}

		private Google.Protobuf.Collections.RepeatedField<ActivityShopBuyInfo> acshops_ = new Google.Protobuf.Collections.RepeatedField<ActivityShopBuyInfo>();

		public Google.Protobuf.Collections.RepeatedField<ActivityShopBuyInfo> Acshops {
			get { return acshops_; }
			set {
				acshops_ = value;
			}
		}


		/// <summary>
		/// Fields are written in numeric order, with scalars 4, 6 and 7 falling between the lists.
		/// Field 3 is never written.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			items_.WriteTo(output, _repeated_items_codec);
			goodses_.WriteTo(output, _repeated_goodses_codec);
			if (GoodsSpaceCount != 0) {
				output.WriteRawTag(32);
				output.WriteInt32(GoodsSpaceCount);
			}

			dealRecords_.WriteTo(output, _repeated_dealRecords_codec);
			if (BeibaoSize != 0) {
				output.WriteRawTag(48);
				output.WriteInt32(BeibaoSize);
			}

			// BeibaoTime is field 7, an int64 varint under tag 56. Negative values take 10 bytes,
			// matching ComputeInt64Size in CalculateSize.
			if (BeibaoTime != 0) {
				output.WriteRawTag(56);
				output.WriteInt64(BeibaoTime);
			}

			skillChips_.WriteTo(output, _repeated_skillChips_codec);
			skillBooks_.WriteTo(output, _repeated_skillBooks_codec);
			heroChips_.WriteTo(output, _repeated_heroChips_codec);
			acshops_.WriteTo(output, _repeated_acshops_codec);

		}

		/// <summary>
		/// Each list element adds one tag byte, its length varint and its body. For example, one
		/// Item whose own size is 5 adds 1 + 1 + 5 = 7, and an empty list adds 0.
		/// </summary>
		public int CalculateSize()
		{
			int size = 0;
			size += items_.CalculateSize(_repeated_items_codec);
			size += goodses_.CalculateSize(_repeated_goodses_codec);
			if (GoodsSpaceCount != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(GoodsSpaceCount);
			}

			size += dealRecords_.CalculateSize(_repeated_dealRecords_codec);
			if (BeibaoSize != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(BeibaoSize);
			}

			// Int64 needs its own size function: 2^35 is a 36-bit value, so its varint takes 6
			// bytes, or 7 with the tag.
			if (BeibaoTime != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(BeibaoTime);
			}

			size += skillChips_.CalculateSize(_repeated_skillChips_codec);
			size += skillBooks_.CalculateSize(_repeated_skillBooks_codec);
			size += heroChips_.CalculateSize(_repeated_heroChips_codec);
			size += acshops_.CalculateSize(_repeated_acshops_codec);

			return size;
		}

		/// <summary>
		/// Clear only empties each list; none of the element messages are passed to MessagePool
		/// here.
		/// </summary>
		public void Disposer()
		{
			items_.Clear();
			goodses_.Clear();
			goodsSpaceCount_ = 0;
			dealRecords_.Clear();
			beibaoSize_ = 0;
			beibaoTime_ = 0;
			skillChips_.Clear();
			skillBooks_.Clear();
			heroChips_.Clear();
			acshops_.Clear();
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				// Any tag not listed, including field 3 or a known field with an unexpected wire
				// type, is discarded by SkipLastField.
				switch (tag) {
					default:
						input.SkipLastField();
						break;
					case 10:
						items_.AddEntriesFrom(input, _repeated_items_codec);
						break;
					case 18:
						goodses_.AddEntriesFrom(input, _repeated_goodses_codec);
						break;
					case 32: {
						// If a scalar field appears more than once, the last value read is kept.
						GoodsSpaceCount = input.ReadInt32();
						break;
					}
					case 42:
						dealRecords_.AddEntriesFrom(input, _repeated_dealRecords_codec);
						break;
					case 48: {
						BeibaoSize = input.ReadInt32();
						break;
					}
					case 56: {
						BeibaoTime = input.ReadInt64();
						break;
					}
					case 66:
						skillChips_.AddEntriesFrom(input, _repeated_skillChips_codec);
						break;
					case 74:
						skillBooks_.AddEntriesFrom(input, _repeated_skillBooks_codec);
						break;
					case 82:
						heroChips_.AddEntriesFrom(input, _repeated_heroChips_codec);
						break;
					case 90:
						acshops_.AddEntriesFrom(input, _repeated_acshops_codec);
						break;

				}
			}
		}
	}

	/// <summary>
	/// Element type of Acshops: a shop id, a packed int32 list and an int64, as fields 1 to 3.
	/// </summary>
	public class ActivityShopBuyInfo : Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<ActivityShopBuyInfo> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<ActivityShopBuyInfo> _parser = new Google.Protobuf.MessageParser<ActivityShopBuyInfo>(() => (ActivityShopBuyInfo) MessagePool.Instance.Fetch(typeof (ActivityShopBuyInfo)));
		/// <summary>
		/// Tag 18 makes field 2 packed. For example, Items [1, 300] costs tag 1 + length 1 + (1 +
		/// 2) = 5 bytes.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_items_codec = Google.Protobuf.FieldCodec.ForInt32(18);
		private int shopId_;

		public int ShopId {
			get {
				return shopId_;
			}
			set {
				shopId_ = value;
			}
		}

		private Google.Protobuf.Collections.RepeatedField<int> items_ = new Google.Protobuf.Collections.RepeatedField<int>();

		public Google.Protobuf.Collections.RepeatedField<int> Items {
			get { return items_; }
			set {
				items_ = value;
			}
		}

		private long refreshTime_;

		public long RefreshTime {
			get {
				return refreshTime_;
			}
			set {
				refreshTime_ = value;
			}
		}


		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ShopId != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(ShopId);
			}

			items_.WriteTo(output, _repeated_items_codec);
			// A RefreshTime of 0 is not written, so after a round trip it cannot be told apart
			// from an absent value.
			if (RefreshTime != 0) {
				output.WriteRawTag(24);
				output.WriteInt64(RefreshTime);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (ShopId != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ShopId);
			}

			size += items_.CalculateSize(_repeated_items_codec);
			if (RefreshTime != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(RefreshTime);
			}

			return size;
		}

		public void Disposer()
		{
			shopId_ = 0;
			items_.Clear();
			refreshTime_ = 0;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (tag) {
					default:
						input.SkipLastField();
						break;
					case 8: {
						ShopId = input.ReadInt32();
						break;
					}
					case 18:
					// Tag 16 is the unpacked encoding of field 2, one varint per tag, and both
					// forms append to the same list.
					case 16:
						items_.AddEntriesFrom(input, _repeated_items_codec);
						break;
					case 24: {
						RefreshTime = input.ReadInt64();
						break;
					}
				}
			}
		}
	}
}
