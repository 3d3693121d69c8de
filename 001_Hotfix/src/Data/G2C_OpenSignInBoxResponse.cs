/*
 * Response with an ErrorCode (field 1), a packed list of 32-bit Awards (field 2) and a BoxId
 * (field 3). WriteTo emits them in that field order, and CalculateSize sums the same parts in
 * another order, which leaves the total unchanged. MergeFrom accepts awards either packed or
 * unpacked.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class G2C_OpenSignInBoxResponse : IMessage
	{
		private static readonly MessageParser<G2C_OpenSignInBoxResponse> _parser =
			new MessageParser<G2C_OpenSignInBoxResponse>(() => (G2C_OpenSignInBoxResponse) MessagePool.Instance.Fetch(typeof(G2C_OpenSignInBoxResponse)));

		/// <summary>
		/// With tag 18, Awards {7, 500} encode as tag 1 + length 1 + data 1 + 2, which is 5 bytes.
		/// </summary>
		private static readonly FieldCodec<int> _repeated_awards_codec = FieldCodec.ForInt32(18u);

		private int errorCode_;
		private RepeatedField<int> awards_ = new RepeatedField<int>();
		private int boxId_;

		public static MessageParser<G2C_OpenSignInBoxResponse> Parser => _parser;

		public int ErrorCode
		{
			get { return errorCode_; }
			set { errorCode_ = value; }
		}

		public RepeatedField<int> Awards
		{
			get { return awards_; }
			set { awards_ = value; }
		}

		public int BoxId
		{
			get { return boxId_; }
			set { boxId_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}

			awards_.WriteTo(output, _repeated_awards_codec);
			if (BoxId != 0)
			{
				// Tag 24 is field 3 as a varint; a BoxId of 0 is skipped like the other scalars.
				output.WriteRawTag(24);
				output.WriteInt32(BoxId);
			}
		}

		public int CalculateSize()
		{
			int num = 0 + awards_.CalculateSize(_repeated_awards_codec);
			if (ErrorCode != 0)
			{
				num += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			if (BoxId != 0)
			{
				num += 1 + CodedOutputStream.ComputeInt32Size(BoxId);
			}

			return num;
		}

		public void Disposer()
		{
			errorCode_ = 0;
			// Clear empties the list in place and keeps the same RepeatedField instance.
			awards_.Clear();
			boxId_ = 0;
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
						ErrorCode = input.ReadInt32();
						break;
					// 16 is the unpacked tag and 18 the packed one; both append to awards_.
					case 16u:
					case 18u:
						awards_.AddEntriesFrom(input, _repeated_awards_codec);
						break;
					case 24u:
						BoxId = input.ReadInt32();
						break;
				}
			}
		}
	}
}
