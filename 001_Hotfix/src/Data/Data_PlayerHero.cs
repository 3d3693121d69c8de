/*
 * Defines four protobuf messages for hero and NPC data, encoded by hand against the
 * Google.Protobuf runtime. Each WriteTo emits fields in ascending field-number order and skips
 * default values, CalculateSize must count exactly those bytes, and MergeFrom dispatches on wire
 * tags. Parsers take their instances from MessagePool.Instance.Fetch, and each Disposer restores
 * every field to the default WriteTo skips, so a reset message encodes to zero bytes. NpcIdentity
 * and HeroInfo are nested as repeated elements, so parsing an outer message also parses them
 * through their codecs.
 */
using System;
using Base;

namespace Data
{
	/// <summary>
	/// A wire tag is the field number shifted left three bits plus the wire type, so 8, 18, 24 and
	/// 32 are fields 1 to 4: the string is length-delimited (2) and the rest are varints (0).
	/// </summary>
	public class NpcIdentity: Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<NpcIdentity> Parser { get { return _parser; } }

		/// <summary>
		/// ParseFrom fills the object this factory returns, so parsed NpcIdentity instances come
		/// from MessagePool.Instance.Fetch.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<NpcIdentity> _parser = new Google.Protobuf.MessageParser<NpcIdentity>(() => (NpcIdentity) MessagePool.Instance.Fetch(typeof (NpcIdentity)));
		private int index_;

		public int Index {
			get {
				return index_;
			}
			set {
				index_ = value;
			}
		}

		private string name_ = "";

		public string Name {
			get {
				return name_;
			}
			set {
				// Null is stored as the empty string, so WriteTo and CalculateSize can read
				// Name.Length without a null check.
				name_ = value == null ? string.Empty : value;
			}
		}

		private int feeling_;

		public int Feeling {
			get {
				return feeling_;
			}
			set {
				feeling_ = value;
			}
		}

		private int cid_;

		public int Cid {
			get {
				return cid_;
			}
			set {
				cid_ = value;
			}
		}


		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// A zero value writes nothing, and a reader that finds no tag 8 leaves Index at 0, so
			// zero and absent encode the same way.
			if (Index != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(Index);
			}

			if (Name.Length != 0) {
				output.WriteRawTag(18);
				output.WriteString(Name);
			}

			if (Feeling != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(Feeling);
			}

			if (Cid != 0) {
				output.WriteRawTag(32);
				output.WriteInt32(Cid);
			}

		}

		/// <summary>
		/// Each present field costs one tag byte, because every tag here is below 128, plus its
		/// value. For example, Index 300 is a two-byte varint and adds 3, while any negative int32
		/// is sign-extended to 10 bytes and adds 11.
		/// </summary>
		public int CalculateSize()
		{
			int size = 0;
			if (Index != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Index);
			}

			if (Name.Length != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
			}

			if (Feeling != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Feeling);
			}

			if (Cid != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Cid);
			}

			return size;
		}

		public void Disposer()
		{
			index_ = 0;
			name_ = "";
			feeling_ = 0;
			cid_ = 0;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at the end of the input, or at the end of the length limit when
			// this message is nested, and that ends the loop.
			while ((tag = input.ReadTag()) != 0) {
				switch (tag) {
					default:
						// Unknown tags are skipped rather than rejected. This includes a known
						// field sent with a different wire type.
						input.SkipLastField();
						break;
					case 8: {
						// Scalars overwrite, so if a field repeats in the input, the last value
						// wins.
						Index = input.ReadInt32();
						break;
					}
					case 18: {
						Name = input.ReadString();
						break;
					}
					case 24: {
						Feeling = input.ReadInt32();
						break;
					}
					case 32: {
						Cid = input.ReadInt32();
						break;
					}
				}
			}
		}
	}

	public class TemplateNpcInfo: Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<TemplateNpcInfo> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<TemplateNpcInfo> _parser = new Google.Protobuf.MessageParser<TemplateNpcInfo>(() => (TemplateNpcInfo) MessagePool.Instance.Fetch(typeof (TemplateNpcInfo)));
		/// <summary>
		/// Tag 18 is field 2, length-delimited. Each NpcIdentity is written as its own tag, length
		/// and body, and read back through NpcIdentity.Parser.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<NpcIdentity> _repeated_identitys_codec = Google.Protobuf.FieldCodec.ForMessage<NpcIdentity>(18, NpcIdentity.Parser);
		private int cid_;

		public int Cid {
			get {
				return cid_;
			}
			set {
				cid_ = value;
			}
		}

		private Google.Protobuf.Collections.RepeatedField<NpcIdentity> identitys_ = new Google.Protobuf.Collections.RepeatedField<NpcIdentity>();

		public Google.Protobuf.Collections.RepeatedField<NpcIdentity> Identitys {
			get { return identitys_; }
			set {
				identitys_ = value;
			}
		}


		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Cid != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(Cid);
			}

			identitys_.WriteTo(output, _repeated_identitys_codec);
		}

		public int CalculateSize()
		{
			int size = 0;
			if (Cid != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Cid);
			}

			size += identitys_.CalculateSize(_repeated_identitys_codec);
			return size;
		}

		public void Disposer()
		{
			cid_ = 0;
			identitys_.Clear();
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
						Cid = input.ReadInt32();
						break;
					}
					case 18:
						// Each tag-18 entry appends, so elements accumulate across MergeFrom calls
						// on an instance that has not been reset.
						identitys_.AddEntriesFrom(input, _repeated_identitys_codec);
						break;
				}
			}
		}
	}

	/// <summary>
	/// Only this type derives from Hotfix.Disposer; its Dispose override also runs the field reset.
	/// </summary>
	[PoolAttribute]
	public class HeroInfo: Hotfix.Disposer, Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<HeroInfo> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<HeroInfo> _parser = new Google.Protobuf.MessageParser<HeroInfo>(() => (HeroInfo) MessagePool.Instance.Fetch(typeof (HeroInfo)));
		private int cid_;

		public int Cid {
			get {
				return cid_;
			}
			set {
				cid_ = value;
			}
		}

		private int lv_;

		public int Lv {
			get {
				return lv_;
			}
			set {
				lv_ = value;
			}
		}

		private int exp_;

		public int Exp {
			get {
				return exp_;
			}
			set {
				exp_ = value;
			}
		}


		/// <summary>
		/// Cid, Lv and Exp are fields 1, 3 and 4. An incoming field 2 reaches the default branch of
		/// MergeFrom and is skipped.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Cid != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(Cid);
			}

			if (Lv != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(Lv);
			}

			if (Exp != 0) {
				output.WriteRawTag(32);
				output.WriteInt32(Exp);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (Cid != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Cid);
			}

			if (Lv != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Lv);
			}

			if (Exp != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Exp);
			}

			return size;
		}

		public void Disposer()
		{
			cid_ = 0;
			lv_ = 0;
			exp_ = 0;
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
						Cid = input.ReadInt32();
						break;
					}
					case 24: {
						Lv = input.ReadInt32();
						break;
					}
					case 32: {
						Exp = input.ReadInt32();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns early when IsDisposed is already true, which skips both base.Dispose and the
		/// field reset.
		/// </summary>
		public override void Dispose()
		{
			if (IsDisposed) {
				return;
			}

			base.Dispose();
			Disposer();
		}
	}

	public class PlayerHero_DBComponent: Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<PlayerHero_DBComponent> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<PlayerHero_DBComponent> _parser = new Google.Protobuf.MessageParser<PlayerHero_DBComponent>(() => (PlayerHero_DBComponent) MessagePool.Instance.Fetch(typeof (PlayerHero_DBComponent)));
		/// <summary>
		/// Tags 26 and 34 are message fields 3 and 4. Tags 42 and 50 give int32 fields 5 and 6 the
		/// length-delimited wire type, so those lists are written packed: one tag, a byte length,
		/// then the varints.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<NpcIdentity> _repeated_meetNpcs_codec = Google.Protobuf.FieldCodec.ForMessage<NpcIdentity>(26, NpcIdentity.Parser);
		private static readonly Google.Protobuf.FieldCodec<HeroInfo> _repeated_heros_codec = Google.Protobuf.FieldCodec.ForMessage<HeroInfo>(34, HeroInfo.Parser);
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_attentNpcs_codec = Google.Protobuf.FieldCodec.ForInt32(42);
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_battleHeros_codec = Google.Protobuf.FieldCodec.ForInt32(50);
		private Google.Protobuf.Collections.RepeatedField<NpcIdentity> meetNpcs_ = new Google.Protobuf.Collections.RepeatedField<NpcIdentity>();

		public Google.Protobuf.Collections.RepeatedField<NpcIdentity> MeetNpcs {
			get { return meetNpcs_; }
			set {
				meetNpcs_ = value;
			}
		}

		private Google.Protobuf.Collections.RepeatedField<HeroInfo> heros_ = new Google.Protobuf.Collections.RepeatedField<HeroInfo>();

		public Google.Protobuf.Collections.RepeatedField<HeroInfo> Heros {
			get { return heros_; }
			set {
				heros_ = value;
			}
		}

		private Google.Protobuf.Collections.RepeatedField<int> attentNpcs_ = new Google.Protobuf.Collections.RepeatedField<int>();

		public Google.Protobuf.Collections.RepeatedField<int> AttentNpcs {
			get { return attentNpcs_; }
			set {
				attentNpcs_ = value;
			}
		}


		private Google.Protobuf.Collections.RepeatedField<int> battleHeros_ = new Google.Protobuf.Collections.RepeatedField<int>();

		public Google.Protobuf.Collections.RepeatedField<int> BattleHeros {
			get { return battleHeros_; }
			set {
				battleHeros_ = value;
			}
		}

		private BattleLevelRecord levelRecord_;

		public BattleLevelRecord LevelRecord {
			get {
				return levelRecord_;
			}
			set {
				levelRecord_ = value;
			}
		}

		private bool isBattling_;

		public bool IsBattling {
			get {
				return isBattling_;
			}
			set {
				isBattling_ = value;
			}
		}


		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			meetNpcs_.WriteTo(output, _repeated_meetNpcs_codec);
			heros_.WriteTo(output, _repeated_heros_codec);
			attentNpcs_.WriteTo(output, _repeated_attentNpcs_codec);
			battleHeros_.WriteTo(output, _repeated_battleHeros_codec);
			// Presence is tested by null, not by content, so an empty non-null record still writes
			// tag 58 and a zero length byte, 2 bytes in all.
			if (levelRecord_ != null) {
				output.WriteRawTag(58);
				output.WriteMessage(LevelRecord);
			}

			// Field 8 is a varint, and tag 64 and a bool each take one byte, which is the constant
			// 1 + 1 in CalculateSize.
			if (IsBattling != false) {
				output.WriteRawTag(64);
				output.WriteBool(IsBattling);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			size += meetNpcs_.CalculateSize(_repeated_meetNpcs_codec);
			size += heros_.CalculateSize(_repeated_heros_codec);
			size += attentNpcs_.CalculateSize(_repeated_attentNpcs_codec);
			size += battleHeros_.CalculateSize(_repeated_battleHeros_codec);
			if (levelRecord_ != null) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(LevelRecord);
			}

			if (IsBattling != false) {
				size += 1 + 1;
			}

			return size;
		}

		/// <summary>
		/// LevelRecord is passed to MessagePool.Instance.Recycle before the field is nulled. List
		/// elements are only removed from their lists.
		/// </summary>
		public void Disposer()
		{
			meetNpcs_.Clear();
			heros_.Clear();
			attentNpcs_.Clear();
			battleHeros_.Clear();
			if (levelRecord_ != null) {
				MessagePool.Instance.Recycle(levelRecord_);
			}

			levelRecord_ = null;
			isBattling_ = false;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (tag) {
					default:
						input.SkipLastField();
						break;
					case 26:
						meetNpcs_.AddEntriesFrom(input, _repeated_meetNpcs_codec);
						break;
					case 34:
						heros_.AddEntriesFrom(input, _repeated_heros_codec);
						break;
					case 42:
					// Tag 42 is packed field 5 and tag 40 is the unpacked form, one varint per
					// tag. AddEntriesFrom reads whichever form arrives and appends.
					case 40:
						attentNpcs_.AddEntriesFrom(input, _repeated_attentNpcs_codec);
						break;
					case 50:
					case 48:
						battleHeros_.AddEntriesFrom(input, _repeated_battleHeros_codec);
						break;
					case 58: {
						// An existing record is kept and ReadMessage merges into it, so a second
						// field-7 entry combines with the first. When the field is null, it is
						// created with new, not fetched from MessagePool.
						if (levelRecord_ == null) {
							levelRecord_ = new BattleLevelRecord();
						}

						input.ReadMessage(levelRecord_);
						break;
					}
					case 64: {
						IsBattling = input.ReadBool();
						break;
					}
				}
			}
		}
	}
}
