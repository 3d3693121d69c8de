/*
 * Defines an activity-list exchange: an empty request, and a response carrying an error code as
 * field 1 and repeated ActivityInfo messages as field 2. Both parsers build their instances
 * through MessagePool. Each Disposer puts the fields back to their defaults so that a reused
 * instance starts empty, because MergeFrom only overwrites or appends and never clears.
 * CalculateSize tests the same conditions as WriteTo, so the two agree on byte counts.
 */
using Google.Protobuf;

namespace Data
{
	public class C2G_GetActivityRequest : IMessage
	{

		public static MessageParser<C2G_GetActivityRequest> Parser => _parser;

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
		}

		public int CalculateSize()
		{
			int __size = 0;
			return __size;
		}

		public void Disposer()
		{
		}

		//#################################################################

		private static readonly MessageParser<C2G_GetActivityRequest> _parser = new MessageParser<C2G_GetActivityRequest>(()=> (C2G_GetActivityRequest)MessagePool.Instance.Fetch(typeof(C2G_GetActivityRequest)));

		public C2G_GetActivityRequest()
		{
		}

		/// <summary>
		/// With no known fields, every tag is skipped, and the loop ends when ReadTag returns 0 at
		/// the end of input, so any stream parses to an empty request.
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}

	public class G2C_GetActivityResponse : IMessage
	{
		private int errorCode_;
		private Google.Protobuf.Collections.RepeatedField<ActivityInfo> activitys_ = new Google.Protobuf.Collections.RepeatedField<ActivityInfo>();

		public static MessageParser<G2C_GetActivityResponse> Parser => _parser;

		public int ErrorCode
		{
			get { return errorCode_; }
			set
			{
				errorCode_ = value;
			}
		}

		public Google.Protobuf.Collections.RepeatedField<ActivityInfo> Activitys
		{
			get { return activitys_; }
			set
			{
				activitys_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// A zero error code is left out. A reader that sees no tag 8 keeps its current value,
			// which is 0 only on a fresh or reset instance.
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}

			activitys_.WriteTo(output, _repeated_activitys_codec);
		}

		//#################################################################

		private static readonly Google.Protobuf.FieldCodec<ActivityInfo> _repeated_activitys_codec
			= Google.Protobuf.FieldCodec.ForMessage(18, ActivityInfo.Parser);
		private static readonly MessageParser<G2C_GetActivityResponse> _parser = new MessageParser<G2C_GetActivityResponse>(()=> (G2C_GetActivityResponse)MessagePool.Instance.Fetch(typeof(G2C_GetActivityResponse)));

		public int CalculateSize()
		{
			int __size = 0;
			if (ErrorCode != 0)
			{
				// This is one byte for tag 8 plus the varint size: ErrorCode 5 gives 1 + 1 = 2
				// bytes, while any negative code is sign-extended to 10 bytes, giving 11.
				__size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			__size += activitys_.CalculateSize(_repeated_activitys_codec);
			return __size;
		}

		public void Disposer()
		{
			errorCode_ = 0;
			activitys_.Clear();
		}

		public G2C_GetActivityResponse()
		{
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					case 8:
						{
							ErrorCode = input.ReadInt32();
							break;
						}
					case 18:
						{
							activitys_.AddEntriesFrom(input, _repeated_activitys_codec);
							break;
						}
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}

}
