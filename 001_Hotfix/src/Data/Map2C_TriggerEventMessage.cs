/*
 * Message carrying an ObjId (int64, field 1), an EventId from MapTriggerEvent (enum, field 2) and
 * a packed list of 64-bit Array1 values (field 3). WriteTo emits them in field order and skips
 * zero scalars and an empty list. CalculateSize sums the same parts, and Disposer zeroes the
 * scalars and empties the list.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class Map2C_TriggerEventMessage : IMessage
	{
		private static readonly MessageParser<Map2C_TriggerEventMessage> _parser =
			new MessageParser<Map2C_TriggerEventMessage>(() => (Map2C_TriggerEventMessage) MessagePool.Instance.Fetch(typeof(Map2C_TriggerEventMessage)));

		/// <summary>
		/// Tag 26 is field 3 with wire type 2, so the list is packed.
		/// </summary>
		private static readonly FieldCodec<long> _repeated_array1_codec = FieldCodec.ForInt64(26u);

		private long objId_;
		private MapTriggerEvent eventId_;
		private RepeatedField<long> array1_ = new RepeatedField<long>();

		public static MessageParser<Map2C_TriggerEventMessage> Parser => _parser;

		public long ObjId
		{
			get { return objId_; }
			set { objId_ = value; }
		}

		public MapTriggerEvent EventId
		{
			get { return eventId_; }
			set { eventId_ = value; }
		}

		public RepeatedField<long> Array1
		{
			get { return array1_; }
			set { array1_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (ObjId != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(ObjId);
			}

			if (EventId != 0)
			{
				output.WriteRawTag(16);
				output.WriteEnum((int) EventId);
			}

			array1_.WriteTo(output, _repeated_array1_codec);
		}

		public int CalculateSize()
		{
			int num = 0 + array1_.CalculateSize(_repeated_array1_codec);
			if (ObjId != 0)
			{
				num += 1 + CodedOutputStream.ComputeInt64Size(ObjId);
			}

			if (EventId != 0)
			{
				// Enum sizes are computed like int32 sizes: EventId 2 costs 1 + 1 = 2 bytes.
				num += 1 + CodedOutputStream.ComputeEnumSize((int) EventId);
			}

			return num;
		}

		public void Disposer()
		{
			objId_ = 0L;
			eventId_ = 0;
			array1_.Clear();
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
					case 8u:
						ObjId = input.ReadInt64();
						break;
					case 16u:
						eventId_ = (MapTriggerEvent) input.ReadEnum();
						break;
					// 24 is field 3 unpacked and 26 is field 3 packed. Both append to array1_, so
					// entries from several occurrences accumulate.
					case 24u:
					case 26u:
						array1_.AddEntriesFrom(input, _repeated_array1_codec);
						break;
				}
			}
		}
	}
}
