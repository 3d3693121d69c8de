/*
 * Encodes a mail operation request as a protobuf message with three fields: a list of 64-bit ids
 * (field 1), an int op code (field 2) and a MailType (field 3). WriteTo and CalculateSize must
 * agree byte for byte, and both skip zero-valued scalars. MergeFrom appends to the existing fields
 * instead of replacing them. Disposer returns every field to its default.
 */
namespace Data 
{
	public class C2S_OpMailsRequest : Google.Protobuf.IMessage
	{
		private int op_;
		private Google.Protobuf.Collections.RepeatedField<long> ids_ = new Google.Protobuf.Collections.RepeatedField<long>();
		private MailType mType_;
		public static Google.Protobuf.MessageParser<C2S_OpMailsRequest> Parser { get { return _parser; } }

		public Google.Protobuf.Collections.RepeatedField<long> Ids
		{
			get { return ids_; }
			set
			{
				ids_ = value;
			}
		}
		public int Op
		{
			get { return op_; }
			set
			{
				op_ = value;
			}
		}
		public MailType MType
		{
			get { return mType_; }
			set
			{
				mType_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Ids go out packed under tag 10 (field 1, length-delimited) through the codec, and an
			// empty list writes nothing.
			ids_.WriteTo(output, _repeated_ids_codec);
			if (Op != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(Op);
			}
			if (MType != 0)
			{
				output.WriteRawTag(24);
				output.WriteEnum((int) MType);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			size += ids_.CalculateSize(_repeated_ids_codec);
			if (Op != 0)
			{
				// One tag byte plus the varint, so Op = 5 takes 1 + 1 = 2 bytes.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Op);
			}
			if (MType != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) MType);
			}
			return size;
		}

		public void Disposer()
		{
			ids_.Clear();
			op_ = 0;
			mType_ = MailType.None;
		}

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
					// Tag 8 is the unpacked varint form and tag 10 the packed form, and both
					// append to ids_.
					case 8 :
					case 10 :
					{
						ids_.AddEntriesFrom(input, _repeated_ids_codec);
						break;
					}
					case 16 :
					{
						Op = input.ReadInt32();
						break;
					}
					case 24 :
					{
						mType_ = (MailType) input.ReadEnum();
						break;
					}
				}
			}
		}

		private static readonly Google.Protobuf.MessageParser<C2S_OpMailsRequest> _parser = new Google.Protobuf.MessageParser<C2S_OpMailsRequest>(() => { return (C2S_OpMailsRequest)MessagePool.Instance.Fetch(typeof(C2S_OpMailsRequest)); } );
		private static readonly Google.Protobuf.FieldCodec<long> _repeated_ids_codec = Google.Protobuf.FieldCodec.ForInt64(10);
	}

}
