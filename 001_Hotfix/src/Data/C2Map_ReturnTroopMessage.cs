/*
 * Serializes a list of 64-bit ids as protobuf field 1, written packed under tag 10, and reads it
 * back in either packed or one-value-per-tag form. The parser takes its instances from
 * MessagePool, so Disposer must empty the list before an instance is reused, because MergeFrom
 * only appends to whatever the list already holds.
 */
using Google.Protobuf;

namespace Data
{
	public class C2Map_ReturnTroopMessage : IMessage
	{
		private Google.Protobuf.Collections.RepeatedField<long> ids_ = new Google.Protobuf.Collections.RepeatedField<long>();

		public static MessageParser<C2Map_ReturnTroopMessage> Parser => _parser;

		public Google.Protobuf.Collections.RepeatedField<long> Ids
		{
			get { return ids_; }
			set
			{
				ids_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			ids_.WriteTo(output, _repeated_ids_codec);
		}

		//#################################################################

		private static readonly Google.Protobuf.FieldCodec<long> _repeated_ids_codec
			= Google.Protobuf.FieldCodec.ForInt64(10);
		private static readonly MessageParser<C2Map_ReturnTroopMessage> _parser = new MessageParser<C2Map_ReturnTroopMessage>(()=> (C2Map_ReturnTroopMessage)MessagePool.Instance.Fetch(typeof(C2Map_ReturnTroopMessage)));

		public int CalculateSize()
		{
			int __size = 0;
			__size += ids_.CalculateSize(_repeated_ids_codec);
			return __size;
		}

		public void Disposer()
		{
        	ids_.Clear();
		}

		public C2Map_ReturnTroopMessage()
		{
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					// Tag 8 is field 1 as a single varint and tag 10 is field 1 packed;
					// AddEntriesFrom reads either form and appends each value.
					case 8:
					case 10:
						{
							ids_.AddEntriesFrom(input, _repeated_ids_codec);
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
