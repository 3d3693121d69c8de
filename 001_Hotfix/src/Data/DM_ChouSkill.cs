/*
 * Defines a request with an int Op as field 1 and a bool IsFree as field 2, answered by a response
 * with an error code as field 1 and repeated int Awards as field 2. The wire layout, tags and size
 * rules are identical to the ChouHero pair, so the bytes alone do not tell the two apart. Both
 * classes come from MessagePool through their parsers and rely on Disposer to reset them before
 * reuse, since MergeFrom leaves absent fields untouched.
 */
using Google.Protobuf;

namespace Data
{
	public class C2G_ChouSkillRequest : IMessage
	{
		private int op_;
		private bool isFree_;

		public static MessageParser<C2G_ChouSkillRequest> Parser => _parser;

		public int Op
		{
			get { return op_; }
			set
			{
				op_ = value;
			}
		}

		public bool IsFree
		{
			get { return isFree_; }
			set
			{
				isFree_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// A zero Op is not written, so Op 0 and a missing Op read back the same.
			if (Op != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(Op);
			}

			if (IsFree != false)
			{
				output.WriteRawTag(16);
				output.WriteBool(IsFree);
			}
		}

		//#################################################################

		private static readonly MessageParser<C2G_ChouSkillRequest> _parser = new MessageParser<C2G_ChouSkillRequest>(()=> (C2G_ChouSkillRequest)MessagePool.Instance.Fetch(typeof(C2G_ChouSkillRequest)));

		public int CalculateSize()
		{
			int __size = 0;
			if (Op != 0)
			{
				__size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Op);
			}

			if (IsFree != false)
			{
				// A true IsFree costs exactly 2 bytes: tag 16, then the value 1.
				__size += 1 + 1;
			}

			return __size;
		}

		/// <summary>
		/// Resets both fields so that a pooled request fetched again carries no Op or IsFree from
		/// its last use.
		/// </summary>
		public void Disposer()
		{
        	op_ = 0;
        	isFree_ = false;

		}

		public C2G_ChouSkillRequest()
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
							Op = input.ReadInt32();
							break;
						}
					case 16:
						{
							IsFree = input.ReadBool();
							break;
						}
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}

	public class G2C_ChouSkillResponse : IMessage
	{
		private int errorCode_;
		private Google.Protobuf.Collections.RepeatedField<int> awards_ = new Google.Protobuf.Collections.RepeatedField<int>();

		public static MessageParser<G2C_ChouSkillResponse> Parser => _parser;

		public int ErrorCode
		{
			get { return errorCode_; }
			set
			{
				errorCode_ = value;
			}
		}

		public Google.Protobuf.Collections.RepeatedField<int> Awards
		{
			get { return awards_; }
			set
			{
				awards_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}

			// RepeatedField writes Awards packed: a single award of 300 takes tag 18, a length of
			// 2 and a 2-byte varint, 4 bytes in all. A negative award takes 10 bytes of varint.
			awards_.WriteTo(output, _repeated_awards_codec);
		}

		//#################################################################

		private static readonly Google.Protobuf.FieldCodec<int> _repeated_awards_codec
			= Google.Protobuf.FieldCodec.ForInt32(18);
		private static readonly MessageParser<G2C_ChouSkillResponse> _parser = new MessageParser<G2C_ChouSkillResponse>(()=> (G2C_ChouSkillResponse)MessagePool.Instance.Fetch(typeof(G2C_ChouSkillResponse)));

		public int CalculateSize()
		{
			int __size = 0;
			if (ErrorCode != 0)
			{
				// The 1 is tag 8, and the rest is the varint length of the code, from 1 up to 10
				// bytes for negatives.
				__size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			__size += awards_.CalculateSize(_repeated_awards_codec);
			return __size;
		}

		public void Disposer()
		{
        	errorCode_ = 0;
        	awards_.Clear();
		}

		public G2C_ChouSkillResponse()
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
					// Packed (18) and unpacked (16) forms of field 2 both append to Awards, so
					// merging into an uncleared response adds to its earlier awards.
					case 18:
					case 16:
						{
							awards_.AddEntriesFrom(input, _repeated_awards_codec);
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
