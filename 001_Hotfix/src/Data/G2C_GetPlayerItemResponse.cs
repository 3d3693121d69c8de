/*
 * Response carrying an ErrorCode as field 1 and a PlayerItem_DBComponent as embedded field 2.
 * WriteTo emits each one only when it is nonzero or non-null, and CalculateSize applies the same
 * checks. Disposer resets the code, recycles Info through MessagePool and then nulls it.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class G2C_GetPlayerItemResponse : IMessage
	{
		private static readonly MessageParser<G2C_GetPlayerItemResponse> _parser =
			new MessageParser<G2C_GetPlayerItemResponse>(() => (G2C_GetPlayerItemResponse) MessagePool.Instance.Fetch(typeof(G2C_GetPlayerItemResponse)));

		private int errorCode_;
		private PlayerItem_DBComponent info_;

		public static MessageParser<G2C_GetPlayerItemResponse> Parser => _parser;

		public int ErrorCode
		{
			get { return errorCode_; }
			set { errorCode_ = value; }
		}

		public PlayerItem_DBComponent Info
		{
			get { return info_; }
			set { info_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}

			if (info_ != null)
			{
				// Tag 18 is field 2 with wire type 2: the component is written as a length
				// followed by its bytes.
				output.WriteRawTag(18);
				output.WriteMessage(Info);
			}
		}

		public int CalculateSize()
		{
			int num = 0;
			if (ErrorCode != 0)
			{
				num += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			if (info_ != null)
			{
				num += 1 + CodedOutputStream.ComputeMessageSize(Info);
			}

			return num;
		}

		public void Disposer()
		{
			errorCode_ = 0;
			if (info_ != null)
			{
				// Recycle runs only on a non-null info_, but the reference is cleared either way,
				// so a later WriteTo skips field 2.
				MessagePool.Instance.Recycle(info_);
			}

			info_ = null;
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
					case 18u:
					{
						// Because Disposer nulls info_, a parse after disposal starts from a new
						// component. Without that reset, incoming bytes would merge into the old
						// one.
						if (info_ == null)
						{
							info_ = new PlayerItem_DBComponent();
						}

						input.ReadMessage(info_);
						break;
					}
				}
			}
		}
	}
}
