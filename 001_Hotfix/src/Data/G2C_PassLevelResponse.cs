/*
 * Message holding an int error code in field 3 and a list of ints in packed field 4. Parser gets
 * instances from MessagePool and MergeFrom fills them. WriteTo and CalculateSize must agree on
 * leaving out a zero error code, or the computed size will not match the bytes written. Disposer
 * resets both fields.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data
{
	//G2C_PassLevelResponse
	public class G2C_PassLevelResponse : Google.Protobuf.IMessage
	{
		public static MessageParser<G2C_PassLevelResponse> Parser
		{
			get { return _parser; }
		}
		public int ErrorCode
		{
			get { return errorCode_; }
			set { errorCode_ = value; }
		}
		public Google.Protobuf.Collections.RepeatedField<int> Awards
		{
			get { return awards_; }
			set { awards_ = value; }
		}
		public void WriteTo (Google.Protobuf.CodedOutputStream output)
		{
			if (ErrorCode != 0) {
				output.WriteRawTag(24);
				output.WriteInt32 (ErrorCode);
			}
			awards_.WriteTo(output, _repeated_awards_codec);
		}
		public int CalculateSize ()
		{
			int size = 0;
			if (ErrorCode != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size (ErrorCode);
			}
			size += awards_.CalculateSize(_repeated_awards_codec);
			return size;
		}
		public void Disposer()
		{
			errorCode_ = 0;
			awards_.Clear();
		}
		public void MergeFrom (CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag ()) != 0) {
				switch (tag) {
				default:
					input.SkipLastField ();
					break;
				// Tag 24 is field 3 with varint wire type (3 << 3 | 0).
				case 24:
					ErrorCode = input.ReadInt32 ();
					break;
				// Tags 32 and 34 are field 4 unpacked and packed. Both go through AddEntriesFrom,
				// which appends to the current list rather than replacing it.
				case 32:
				case 34: {
						awards_.AddEntriesFrom(input, _repeated_awards_codec);
						break;
					}
				}
			}
		}
		private static readonly MessageParser<G2C_PassLevelResponse> _parser = new MessageParser<G2C_PassLevelResponse>(() => (G2C_PassLevelResponse)MessagePool.Instance.Fetch(typeof(G2C_PassLevelResponse)));
		private int errorCode_;
		/// <summary>
		/// Tag 34 (4 &lt;&lt; 3 | 2) makes writes use packed encoding.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_awards_codec
			= Google.Protobuf.FieldCodec.ForInt32(34);
		private Google.Protobuf.Collections.RepeatedField<int> awards_ = new Google.Protobuf.Collections.RepeatedField<int>();
	}
}
