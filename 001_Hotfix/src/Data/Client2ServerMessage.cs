/*
 * Defines the request and response messages for chat, item use, city entry and tasks, each
 * implementing the protobuf message interface by hand. WriteTo emits only fields that differ from
 * their zero or empty default, each preceded by a one-byte tag that packs the field number and
 * wire type. CalculateSize tests the same conditions so its count matches what WriteTo writes.
 * MergeFrom reads tags until the stream returns 0 and skips any tag it does not know. Every static
 * parser gets its instances from MessagePool, and Disposer methods reset stored values because
 * MergeFrom only overwrites or appends what the input contains.
 */
using Google.Protobuf.Collections;

namespace Data
{
	/// <summary>
	/// Chat text sent by a client: field 1 is the text, field 2 the channel enum and field 3 a
	/// name. Each is left off the wire when it is empty or zero.
	/// </summary>
	public class C2City_ChatMessage: Google.Protobuf.IMessage
	{
		private ChatChannel channel_;
		/// <summary>
		/// Shared parser; the factory at the bottom of the class supplies its instances from
		/// MessagePool.
		/// </summary>
		public static Google.Protobuf.MessageParser<C2City_ChatMessage> Parser { get { return _parser; } }

		public string Talk
		{
			get { return talk_; }
			// Null is stored as an empty string, so the Length checks in WriteTo and CalculateSize
			// never see null.
			set {
				talk_ = value ?? "";
			}
		}
		public ChatChannel Channel
		{
			get { return channel_; }
			set {
				channel_ = value;
			}
		}
		public string Name
		{
			get { return name_; }
			set {
				name_ = value ?? "";
			}
		}

		/// <summary>
		/// Fields go out in field-number order. Tag 10 is field 1 with the length-delimited wire
		/// type (1 &lt;&lt; 3 | 2), 16 is field 2 as a varint (2 &lt;&lt; 3 | 0), and 26 is field
		/// 3, length-delimited.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Talk.Length != 0) {
				output.WriteRawTag(10);
				output.WriteString(Talk);
			}
			// A channel equal to the enum's zero value is not written, so a receiver that finds no
			// field 2 ends up with that same zero value.
			if (Channel != default(ChatChannel)) {
				output.WriteRawTag(16);
				output.WriteEnum((int) Channel);
			}
			if (Name.Length != 0) {
				output.WriteRawTag(26);
				output.WriteString(Name);
			}
		}

		/// <summary>
		/// Must test exactly the same conditions as WriteTo, or a buffer sized from this result
		/// will not match the bytes written. Each present field costs one tag byte plus its encoded
		/// size: Talk "hi" is 1 + (1 length byte + 2 UTF-8 bytes) = 4.
		/// </summary>
		public int CalculateSize()
		{
			int size = 0;
			if (Talk.Length != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Talk);
			}
			if (Channel != default(ChatChannel)) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) Channel);
			}
			if (Name.Length != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
			}
			return size;
		}

		/// <summary>
		/// Sets both strings back to empty rather than null, keeping the non-null rule that the
		/// setters enforce.
		/// </summary>
		public void Disposer() {
			talk_ = "";
			channel_ = ChatChannel.None;
			name_ = "";
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at the end of input, which ends the loop; input with no bytes
			// leaves every field unchanged.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					// Unknown tags are skipped rather than rejected, including a known field
					// number that arrives with a different wire type.
					default:
						input.SkipLastField();
						break;
					case 10: {
						Talk = input.ReadString();
						break;
					}
					case 16: {
						// Writes the backing field directly; any integer read is cast to
						// ChatChannel, even one with no named member.
						channel_ = (ChatChannel) input.ReadEnum();
						break;
					}
					case 26: {
						Name = input.ReadString();
						break;
					}
				}
			}
		}

		private string talk_ = "";
		private string name_ = "";
		public C2City_ChatMessage()
		{
		}

		/// <summary>
		/// The parser merges input into whatever instance MessagePool returns, so values already in
		/// that instance stay unless Disposer cleared them or the input overwrites them.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<C2City_ChatMessage> _parser = new Google.Protobuf.MessageParser<C2City_ChatMessage>(() => (C2City_ChatMessage)MessagePool.Instance.Fetch(typeof(C2City_ChatMessage)));
	}
	/// <summary>
	/// Carries a list of ChatInfo entries, each written as its own field-1 length-delimited record.
	/// </summary>
	public class A2C_ChatMessage: Google.Protobuf.IMessage
	{
		private Google.Protobuf.Collections.RepeatedField<ChatInfo> infos_ = new Google.Protobuf.Collections.RepeatedField<ChatInfo>();
		/// <summary>
		/// Codec for field 1 with tag 10: each ChatInfo is length-prefixed on write and read back
		/// through ChatInfo.Parser.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<ChatInfo> _repeated_infos_codec = Google.Protobuf.FieldCodec.ForMessage(10, ChatInfo.Parser);
		public static Google.Protobuf.MessageParser<A2C_ChatMessage> Parser { get { return _parser; } }

		public Google.Protobuf.Collections.RepeatedField<ChatInfo> Infos
		{
			get { return infos_; }
			set {
				infos_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// An empty list writes nothing, so a message with no entries serializes to zero bytes.
			this.infos_.WriteTo(output, _repeated_infos_codec);
		}

		public int CalculateSize()
		{
			int size = 0;
			size += this.infos_.CalculateSize(_repeated_infos_codec);
			return size;
		}

		public void Disposer() {
			// Clears in place, so the same list object is kept for the next use.
			infos_.Clear();
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						input.SkipLastField();
						break;
					case 10: {
						// Appends rather than replaces: each tag-10 record adds one entry, and
						// merging the same bytes twice without a Disposer call in between yields
						// every entry twice.
						this.infos_.AddEntriesFrom(input, _repeated_infos_codec);
						break;
					}
				}
			}
		}

		public A2C_ChatMessage()
		{
		}

		private static readonly Google.Protobuf.MessageParser<A2C_ChatMessage> _parser = new Google.Protobuf.MessageParser<A2C_ChatMessage>(() => (A2C_ChatMessage)MessagePool.Instance.Fetch(typeof(A2C_ChatMessage)));
	}
	/// <summary>
	/// Item-use request with four varint fields: item id (1), Param1 (2), count (3) and Param2 (4).
	/// </summary>
	public class C2G_UseItemRequest: Google.Protobuf.IMessage
	{
		private int itemId_;
		private long param1_;
		private int count_;
		private long param2_;
		public static Google.Protobuf.MessageParser<C2G_UseItemRequest> Parser { get { return _parser; } }

		public int ItemId
		{
			get { return itemId_; }
			set {
				itemId_ = value;
			}
		}
		public long Param1
		{
			get { return param1_; }
			set {
				param1_ = value;
			}
		}
		public int Count
		{
			get { return count_; }
			set {
				count_ = value;
			}
		}
		public long Param2
		{
			get { return param2_; }
			set {
				param2_ = value;
			}
		}

		/// <summary>
		/// Tags 8, 16, 24 and 32 are fields 1 to 4 with the varint wire type. A field holding 0 is
		/// omitted and reads back as 0.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ItemId != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(ItemId);
			}
			if (Param1 != 0L) {
				output.WriteRawTag(16);
				output.WriteInt64(Param1);
			}
			if (Count != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(Count);
			}
			if (Param2 != 0L) {
				output.WriteRawTag(32);
				output.WriteInt64(Param2);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			// Varints carry 7 bits per byte: ItemId 300 costs 1 + 2 = 3 bytes. A negative int32 is
			// sign-extended to 10 bytes, for 11 in total.
			if (ItemId != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ItemId);
			}
			if (Param1 != 0L) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Param1);
			}
			if (Count != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Count);
			}
			if (Param2 != 0L) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Param2);
			}
			return size;
		}

		/// <summary>
		/// Resets all four values to the zero defaults that WriteTo leaves off the wire.
		/// </summary>
		public void Disposer() {
			itemId_ = 0;
			param1_ = 0L;
			count_ = 0;
			param2_ = 0L;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						input.SkipLastField();
						break;
					case 8: {
						// If a tag repeats in the input, each read overwrites the last one, so the
						// final value wins.
						ItemId = input.ReadInt32();
						break;
					}
					case 16: {
						Param1 = input.ReadInt64();
						break;
					}
					case 24: {
						Count = input.ReadInt32();
						break;
					}
					case 32: {
						Param2 = input.ReadInt64();
						break;
					}
				}
			}
		}

		public C2G_UseItemRequest()
		{
		}

		private static readonly Google.Protobuf.MessageParser<C2G_UseItemRequest> _parser = new Google.Protobuf.MessageParser<C2G_UseItemRequest>(() => (C2G_UseItemRequest)MessagePool.Instance.Fetch(typeof(C2G_UseItemRequest)));
	}
	/// <summary>
	/// Result of using an item: an error code as field 1 and a list of int awards as field 2.
	/// </summary>
	public class G2C_UseItemResponse: Google.Protobuf.IMessage
	{
		private int errorCode_;
		private Google.Protobuf.Collections.RepeatedField<int> awards_ = new Google.Protobuf.Collections.RepeatedField<int>();
		/// <summary>
		/// Tag 18 is field 2 with the length-delimited type, so the awards are written packed: one
		/// tag, a byte length, then the varints back to back.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_awards_codec = Google.Protobuf.FieldCodec.ForInt32(18);

		public static Google.Protobuf.MessageParser<G2C_UseItemResponse> Parser { get { return _parser; } }

		public int ErrorCode
		{
			get { return errorCode_; }
			set {
				errorCode_ = value;
			}
		}
		public Google.Protobuf.Collections.RepeatedField<int> Awards
		{
			get { return awards_; }
			set {
				awards_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (this.ErrorCode != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(this.ErrorCode);
			}
			// Writes nothing for an empty list; awards 1 and 2 become tag 18, length 2, then the
			// bytes 1 and 2.
			this.awards_.WriteTo(output, _repeated_awards_codec);
		}

		public int CalculateSize()
		{
			int size = 0;
			if (this.ErrorCode != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
			}
			// For awards 1 and 2 this adds 1 tag byte + 1 length byte + 2 data bytes = 4.
			size += this.awards_.CalculateSize(_repeated_awards_codec);
			return size;
		}

		public void Disposer() {
			errorCode_ = 0;
			awards_.Clear();
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						input.SkipLastField();
						break;
					case 8: {
						ErrorCode = input.ReadInt32();
						break;
					}
					// Both encodings are accepted: tag 16 carries one unpacked varint per tag and
					// tag 18 a packed block. AddEntriesFrom reads whichever form the tag indicates
					// and appends to the list.
					case 16:
					case 18: {
						this.awards_.AddEntriesFrom(input, _repeated_awards_codec);
						break;
					}
				}
			}
		}

		public G2C_UseItemResponse()
		{
		}

		private static readonly Google.Protobuf.MessageParser<G2C_UseItemResponse> _parser = new Google.Protobuf.MessageParser<G2C_UseItemResponse>(() => (G2C_UseItemResponse)MessagePool.Instance.Fetch(typeof(G2C_UseItemResponse)));
	}
	/// <summary>
	/// Has no fields, so it always serializes to zero bytes, and parsing only skips whatever the
	/// input contains.
	/// </summary>
	public class C2Map_PlayerEnterCityRequest: Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<C2Map_PlayerEnterCityRequest> Parser { get { return _parser; } }

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
		}

		public int CalculateSize()
		{
			int size = 0;
			return size;
		}

		public void Disposer() {
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						input.SkipLastField();
						break;
				}
			}
		}

		public C2Map_PlayerEnterCityRequest()
		{
		}

		private static readonly Google.Protobuf.MessageParser<C2Map_PlayerEnterCityRequest> _parser = new Google.Protobuf.MessageParser<C2Map_PlayerEnterCityRequest>(() => (C2Map_PlayerEnterCityRequest)MessagePool.Instance.Fetch(typeof(C2Map_PlayerEnterCityRequest)));
	}
	/// <summary>
	/// Holds only an error code in field 1; a code of 0 produces an empty message.
	/// </summary>
	public class Map2C_PlayerEnterCityResponse: Google.Protobuf.IMessage
	{
		private int errorCode_;
		public static Google.Protobuf.MessageParser<Map2C_PlayerEnterCityResponse> Parser { get { return _parser; } }

		public int ErrorCode
		{
			get { return errorCode_; }
			set {
				errorCode_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (this.ErrorCode != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(this.ErrorCode);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (this.ErrorCode != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
			}
			return size;
		}

		public void Disposer() {
			errorCode_ = 0;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						input.SkipLastField();
						break;
					case 8: {
						ErrorCode = input.ReadInt32();
						break;
					}
				}
			}
		}

		public Map2C_PlayerEnterCityResponse()
		{
		}

		private static readonly Google.Protobuf.MessageParser<Map2C_PlayerEnterCityResponse> _parser = new Google.Protobuf.MessageParser<Map2C_PlayerEnterCityResponse>(() => (Map2C_PlayerEnterCityResponse)MessagePool.Instance.Fetch(typeof(Map2C_PlayerEnterCityResponse)));
	}
	/// <summary>
	/// Sends one task id as varint field 1. On the receiving side an id of 0 cannot be told apart
	/// from an absent id.
	/// </summary>
	public class C2G_AcceptTaskRequest: Google.Protobuf.IMessage
	{
		private int taskId_;
		public static Google.Protobuf.MessageParser<C2G_AcceptTaskRequest> Parser { get { return _parser; } }

		public int TaskId
		{
			get { return taskId_; }
			set {
				taskId_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (TaskId != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(TaskId);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (TaskId != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(TaskId);
			}
			return size;
		}

		public void Disposer() {
			taskId_ = 0;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						input.SkipLastField();
						break;
					case 8: {
						TaskId = input.ReadInt32();
						break;
					}
				}
			}
		}

		public C2G_AcceptTaskRequest()
		{
		}

		private static readonly Google.Protobuf.MessageParser<C2G_AcceptTaskRequest> _parser = new Google.Protobuf.MessageParser<C2G_AcceptTaskRequest>(() => (C2G_AcceptTaskRequest)MessagePool.Instance.Fetch(typeof(C2G_AcceptTaskRequest)));
	}
	/// <summary>
	/// Same layout as the city response: one int error code in field 1, omitted when 0.
	/// </summary>
	public class G2C_AcceptTaskResponse: Google.Protobuf.IMessage
	{
		private int errorCode_;
		public static Google.Protobuf.MessageParser<G2C_AcceptTaskResponse> Parser { get { return _parser; } }

		public int ErrorCode
		{
			get { return errorCode_; }
			set {
				errorCode_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (this.ErrorCode != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(this.ErrorCode);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (this.ErrorCode != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
			}
			return size;
		}

		public void Disposer() {
			errorCode_ = 0;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						input.SkipLastField();
						break;
					case 8: {
						ErrorCode = input.ReadInt32();
						break;
					}
				}
			}
		}

		public G2C_AcceptTaskResponse()
		{
		}

		private static readonly Google.Protobuf.MessageParser<G2C_AcceptTaskResponse> _parser = new Google.Protobuf.MessageParser<G2C_AcceptTaskResponse>(() => (G2C_AcceptTaskResponse)MessagePool.Instance.Fetch(typeof(G2C_AcceptTaskResponse)));
	}
	/// <summary>
	/// Identifies the task by a 64-bit value in field 1, not the int id used when accepting a task.
	/// </summary>
	public class C2G_GetTaskAwardRequest: Google.Protobuf.IMessage
	{
		private long taskUid_;
		public static Google.Protobuf.MessageParser<C2G_GetTaskAwardRequest> Parser { get { return _parser; } }

		public long TaskUid
		{
			get { return taskUid_; }
			set {
				taskUid_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Uses the int64 varint encoding under the same tag 8 used by int fields elsewhere. A
			// tag carries only the field number and wire type, not the declared integer width.
			if (TaskUid != 0L) {
				output.WriteRawTag(8);
				output.WriteInt64(TaskUid);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (TaskUid != 0L) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(TaskUid);
			}
			return size;
		}

		public void Disposer() {
			taskUid_ = 0L;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						input.SkipLastField();
						break;
					case 8: {
						TaskUid = input.ReadInt64();
						break;
					}
				}
			}
		}

		public C2G_GetTaskAwardRequest()
		{
		}

		private static readonly Google.Protobuf.MessageParser<C2G_GetTaskAwardRequest> _parser = new Google.Protobuf.MessageParser<C2G_GetTaskAwardRequest>(() => (C2G_GetTaskAwardRequest)MessagePool.Instance.Fetch(typeof(C2G_GetTaskAwardRequest)));
	}
	/// <summary>
	/// Same layout and encoding as G2C_UseItemResponse: error code in field 1 and packed int awards
	/// in field 2.
	/// </summary>
	public class G2C_GetTaskAwardResponse: Google.Protobuf.IMessage
	{
		private int errorCode_;
		private Google.Protobuf.Collections.RepeatedField<int> awards_ = new Google.Protobuf.Collections.RepeatedField<int>();
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_awards_codec = Google.Protobuf.FieldCodec.ForInt32(18);

		public static Google.Protobuf.MessageParser<G2C_GetTaskAwardResponse> Parser { get { return _parser; } }

		public int ErrorCode
		{
			get { return errorCode_; }
			set {
				errorCode_ = value;
			}
		}
		public Google.Protobuf.Collections.RepeatedField<int> Awards
		{
			get { return awards_; }
			set {
				awards_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (this.ErrorCode != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(this.ErrorCode);
			}
			this.awards_.WriteTo(output, _repeated_awards_codec);
		}

		public int CalculateSize()
		{
			int size = 0;
			if (this.ErrorCode != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
			}
			size += this.awards_.CalculateSize(_repeated_awards_codec);
			return size;
		}

		/// <summary>
		/// Clears the awards list as well, since MergeFrom appends to it.
		/// </summary>
		public void Disposer() {
			errorCode_ = 0;
			awards_.Clear();
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						input.SkipLastField();
						break;
					case 8: {
						ErrorCode = input.ReadInt32();
						break;
					}
					// Accepts unpacked (16) and packed (18) award entries alike and appends them
					// in input order.
					case 16:
					case 18: {
						this.awards_.AddEntriesFrom(input, _repeated_awards_codec);
						break;
					}
				}
			}
		}

		public G2C_GetTaskAwardResponse()
		{
		}

		/// <summary>
		/// As with every message here, parsed instances come from MessagePool.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<G2C_GetTaskAwardResponse> _parser = new Google.Protobuf.MessageParser<G2C_GetTaskAwardResponse>(() => (G2C_GetTaskAwardResponse)MessagePool.Instance.Fetch(typeof(G2C_GetTaskAwardResponse)));
	}
}
