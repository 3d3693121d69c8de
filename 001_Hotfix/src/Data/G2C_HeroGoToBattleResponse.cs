/*
 * Message holding an int error code in field 2 and hero ids in packed field 1. MergeFrom decodes
 * both and appends ids to any already held. CalculateSize and WriteTo serialize the fields, and
 * both leave out a zero error code. Disposer restores both fields to their defaults.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data
{
	//G2C_HeroGoToBattleResponse
	public class G2C_HeroGoToBattleResponse : Google.Protobuf.IMessage
	{
		public static MessageParser<G2C_HeroGoToBattleResponse> Parser
		{
			get { return _parser; }
		}
		public int ErrorCode
		{
			get { return errorCode_; }
			set { errorCode_ = value; }
		}
		public Google.Protobuf.Collections.RepeatedField<int> HeroIds
		{
			get { return heroIds_; }
			set { heroIds_ = value; }
		}
		public void WriteTo (Google.Protobuf.CodedOutputStream output)
		{
			heroIds_.WriteTo(output, _repeated_heroIds_codec);
			// Zero is the proto3 default, so it is not written, and a reader that sees no tag 16
			// keeps ErrorCode at 0. CalculateSize must skip it the same way.
			if (ErrorCode != 0) {
				output.WriteRawTag(16);
				output.WriteInt32 (ErrorCode);
			}
		}
		public int CalculateSize ()
		{
			int size = 0;
			if (ErrorCode != 0) {
				// One byte for tag 16 plus the varint: ErrorCode 5 gives 1 + 1 = 2 bytes. A
				// negative value gives 1 + 10 = 11, since negative int32 varints are sign-extended
				// to 10 bytes.
				size += 1 + CodedOutputStream.ComputeInt32Size (ErrorCode);
			}
			size += heroIds_.CalculateSize(_repeated_heroIds_codec);
			return size;
		}
		public void Disposer()
		{
			heroIds_.Clear();
			errorCode_ = 0;
		}
		public void MergeFrom (CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag ()) != 0) {
				switch (tag) {
				default:
					input.SkipLastField ();
					break;
				case 8:
				case 10: {
						heroIds_.AddEntriesFrom(input, _repeated_heroIds_codec);
						break;
					}
				// Tag 16 is field 2 with varint wire type (2 << 3 | 0).
				case 16:
					ErrorCode = input.ReadInt32 ();
					break;
				}
			}
		}
		private static readonly MessageParser<G2C_HeroGoToBattleResponse> _parser = new MessageParser<G2C_HeroGoToBattleResponse>(() => (G2C_HeroGoToBattleResponse)MessagePool.Instance.Fetch(typeof(G2C_HeroGoToBattleResponse)));
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_heroIds_codec
			= Google.Protobuf.FieldCodec.ForInt32(10);
		private Google.Protobuf.Collections.RepeatedField<int> heroIds_ = new Google.Protobuf.Collections.RepeatedField<int>();
		private int errorCode_;
	}
}
