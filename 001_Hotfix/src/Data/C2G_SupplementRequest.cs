/*
 * Request with a packed list of 32-bit Days as field 1 and an ActivityId as field 2, written in
 * field-number order. CalculateSize adds the same pieces WriteTo emits, and Disposer clears both
 * so nothing from an earlier use is written again.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class C2G_SupplementRequest : IMessage
	{
		private static readonly MessageParser<C2G_SupplementRequest> _parser =
			new MessageParser<C2G_SupplementRequest>(() => (C2G_SupplementRequest) MessagePool.Instance.Fetch(typeof(C2G_SupplementRequest)));

		/// <summary>
		/// Tag 10 is field 1, length-delimited: Days {1, 2, 3} is written as the tag, length 3,
		/// then three one-byte varints, 5 bytes in all. An empty list writes nothing.
		/// </summary>
		private static readonly FieldCodec<int> _repeated_days_codec = FieldCodec.ForInt32(10u);

		private RepeatedField<int> days_ = new RepeatedField<int>();
		private int activityId_;

		public static MessageParser<C2G_SupplementRequest> Parser => _parser;

		public RepeatedField<int> Days
		{
			get { return days_; }
			set { days_ = value; }
		}

		public int ActivityId
		{
			get { return activityId_; }
			set { activityId_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			days_.WriteTo(output, _repeated_days_codec);
			if (ActivityId != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(ActivityId);
			}
		}

		public int CalculateSize()
		{
			int num = 0 + days_.CalculateSize(_repeated_days_codec);
			if (ActivityId != 0)
			{
				num += 1 + CodedOutputStream.ComputeInt32Size(ActivityId);
			}

			return num;
		}

		public void Disposer()
		{
			days_.Clear();
			activityId_ = 0;
		}

		public void MergeFrom(CodedInputStream input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0)
			{
				switch (num)
				{
					default:
						input.SkipLastField();
						break;
					// Tag 8 is the unpacked form of field 1; both forms append to days_.
					case 8u:
					case 10u:
						days_.AddEntriesFrom(input, _repeated_days_codec);
						break;
					case 16u:
						ActivityId = input.ReadInt32();
						break;
				}
			}
		}
	}
}
