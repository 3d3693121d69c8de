/*
 * Response carrying only an ErrorCode as field 1, written as tag 8 plus a varint when it is
 * nonzero. MergeFrom keeps the last value and skips other tags, and Disposer resets the code to 0.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class G2C_RemoveGoodsDealRecordResponse : IMessage
	{
		private static readonly MessageParser<G2C_RemoveGoodsDealRecordResponse> _parser =
			new MessageParser<G2C_RemoveGoodsDealRecordResponse>(() => (G2C_RemoveGoodsDealRecordResponse) MessagePool.Instance.Fetch(typeof(G2C_RemoveGoodsDealRecordResponse)));

		private int errorCode_;

		public static MessageParser<G2C_RemoveGoodsDealRecordResponse> Parser => _parser;

		public int ErrorCode
		{
			get { return errorCode_; }
			set { errorCode_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}
		}

		public int CalculateSize()
		{
			int num = 0;
			if (ErrorCode != 0)
			{
				// ErrorCode 0 yields an empty message of size 0, ErrorCode 1 yields 2 bytes, and
				// any negative code yields 11.
				num += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			return num;
		}

		public void Disposer()
		{
			errorCode_ = 0;
		}

		public void MergeFrom(CodedInputStream input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0)
			{
				if (num != 8)
				{
					input.SkipLastField();
				}
				else
				{
					ErrorCode = input.ReadInt32();
				}
			}
		}
	}
}
