/*
 * Response with an ErrorCode as field 1 and a packed list of 64-bit Params1 as field 2, using the
 * same list codec as C2G_RefreshRequest. Disposer zeroes the code and empties the list, after
 * which the instance writes nothing.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class G2C_RefreshResponse : IMessage
	{
		private static readonly MessageParser<G2C_RefreshResponse> _parser =
			new MessageParser<G2C_RefreshResponse>(() => (G2C_RefreshResponse) MessagePool.Instance.Fetch(typeof(G2C_RefreshResponse)));

		/// <summary>
		/// In this packed int64 list, Params1 {-1} encodes as tag 1 + length 1 + a 10-byte varint,
		/// 12 bytes in all.
		/// </summary>
		private static readonly FieldCodec<long> _repeated_params1_codec = FieldCodec.ForInt64(18u);

		private int errorCode_;
		private RepeatedField<long> params1_ = new RepeatedField<long>();

		public static MessageParser<G2C_RefreshResponse> Parser => _parser;

		public int ErrorCode
		{
			get { return errorCode_; }
			set { errorCode_ = value; }
		}

		public RepeatedField<long> Params1
		{
			get { return params1_; }
			set { params1_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}

			params1_.WriteTo(output, _repeated_params1_codec);
		}

		public int CalculateSize()
		{
			int num = 0;
			if (ErrorCode != 0)
			{
				num += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			// An empty list contributes 0, so a response with ErrorCode 0 and no params has size
			// 0.
			return num + params1_.CalculateSize(_repeated_params1_codec);
		}

		public void Disposer()
		{
			errorCode_ = 0;
			params1_.Clear();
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
					// Both the unpacked (16) and the packed (18) forms of field 2 append to
					// params1_.
					case 16u:
					case 18u:
						params1_.AddEntriesFrom(input, _repeated_params1_codec);
						break;
				}
			}
		}
	}
}
