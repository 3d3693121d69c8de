/*
 * Defines two small protobuf messages of int32 varint fields on the Google.Protobuf runtime:
 * StoryInfo with fields 1 and 2, ConditionInfo with fields 1 to 3. WriteTo skips zeros,
 * CalculateSize mirrors it, MergeFrom dispatches on tags 8, 16 and 24 and skips the rest, parsers
 * fetch from MessagePool, and Disposer zeroes every field.
 */
using Base;

namespace Data
{
	public class StoryInfo: Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<StoryInfo> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<StoryInfo> _parser = new Google.Protobuf.MessageParser<StoryInfo>(() => (StoryInfo) MessagePool.Instance.Fetch(typeof (StoryInfo)));
		private int storyid_;

		public int Storyid {
			get {
				return storyid_;
			}
			set {
				storyid_ = value;
			}
		}

		private int storyNodeId_;

		public int StoryNodeId {
			get {
				return storyNodeId_;
			}
			set {
				storyNodeId_ = value;
			}
		}


		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Storyid != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(Storyid);
			}

			if (StoryNodeId != 0) {
				output.WriteRawTag(16);
				output.WriteInt32(StoryNodeId);
			}

		}

		/// <summary>
		/// Each nonzero field costs one tag byte plus its varint. For example, Storyid 5 and
		/// StoryNodeId 200 give (1 + 1) + (1 + 2) = 5 bytes.
		/// </summary>
		public int CalculateSize()
		{
			int size = 0;
			if (Storyid != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Storyid);
			}

			if (StoryNodeId != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(StoryNodeId);
			}

			return size;
		}

		public void Disposer()
		{
			storyid_ = 0;
			storyNodeId_ = 0;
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
						Storyid = input.ReadInt32();
						break;
					}
					// Field 2 sent with another wire type has a different tag, so it falls to the
					// default branch and is skipped.
					case 16: {
						StoryNodeId = input.ReadInt32();
						break;
					}
				}
			}
		}
	}

	public class ConditionInfo: Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<ConditionInfo> Parser { get { return _parser; } }

		private static readonly Google.Protobuf.MessageParser<ConditionInfo> _parser = new Google.Protobuf.MessageParser<ConditionInfo>(() => (ConditionInfo) MessagePool.Instance.Fetch(typeof (ConditionInfo)));
		private int id_;

		public int Id {
			get {
				return id_;
			}
			set {
				id_ = value;
			}
		}

		private int param1_;

		public int Param1 {
			get {
				return param1_;
			}
			set {
				param1_ = value;
			}
		}

		private int param2_;

		public int Param2 {
			get {
				return param2_;
			}
			set {
				param2_ = value;
			}
		}


		/// <summary>
		/// Zero parameters are omitted, so a reader cannot tell an explicit 0 from an absent
		/// parameter.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Id != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(Id);
			}

			if (Param1 != 0) {
				output.WriteRawTag(16);
				output.WriteInt32(Param1);
			}

			if (Param2 != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(Param2);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (Id != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Id);
			}

			if (Param1 != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Param1);
			}

			if (Param2 != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Param2);
			}

			return size;
		}

		/// <summary>
		/// After this reset the message encodes to zero bytes, the same state that parsing an empty
		/// input gives.
		/// </summary>
		public void Disposer()
		{
			id_ = 0;
			param1_ = 0;
			param2_ = 0;
		}

		/// <summary>
		/// Fields missing from the input keep their current values, so an instance reused without
		/// Disposer retains old ones.
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (tag) {
					default:
						input.SkipLastField();
						break;
					case 8: {
						Id = input.ReadInt32();
						break;
					}
					case 16: {
						Param1 = input.ReadInt32();
						break;
					}
					case 24: {
						Param2 = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
}
