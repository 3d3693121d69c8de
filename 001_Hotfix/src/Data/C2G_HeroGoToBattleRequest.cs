/*
 * Wire message carrying a list of int hero ids in protobuf field 1, encoded packed. The static
 * Parser gets instances from MessagePool. MergeFrom appends the decoded ids, and CalculateSize and
 * WriteTo serialize them. Disposer empties the list, because MergeFrom never clears it.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data
{
	//C2G_HeroGoToBattleRequest
	public class C2G_HeroGoToBattleRequest : Google.Protobuf.IMessage
	{
		public static MessageParser<C2G_HeroGoToBattleRequest> Parser
		{
			get { return _parser; }
		}
		public Google.Protobuf.Collections.RepeatedField<int> HeroIds
		{
			get { return heroIds_; }
			set { heroIds_ = value; }
		}
		public void WriteTo (Google.Protobuf.CodedOutputStream output)
		{
			heroIds_.WriteTo(output, _repeated_heroIds_codec);
		}
		public int CalculateSize ()
		{
			int size = 0;
			size += heroIds_.CalculateSize(_repeated_heroIds_codec);
			return size;
		}
		public void Disposer()
		{
			heroIds_.Clear();
		}
		public void MergeFrom (CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag ()) != 0) {
				switch (tag) {
				default:
					input.SkipLastField ();
					break;
				// Tag 8 is field 1 sent as a single varint and tag 10 is the packed form.
				// AddEntriesFrom reads either form, so both encodings are accepted.
				case 8:
				case 10: {
						heroIds_.AddEntriesFrom(input, _repeated_heroIds_codec);
						break;
					}
				}
			}
		}
		private static readonly MessageParser<C2G_HeroGoToBattleRequest> _parser = new MessageParser<C2G_HeroGoToBattleRequest>(() => (C2G_HeroGoToBattleRequest)MessagePool.Instance.Fetch(typeof(C2G_HeroGoToBattleRequest)));
		/// <summary>
		/// Tag 10 (1 &lt;&lt; 3 | 2) makes the codec write field 1 packed: one tag, a byte length,
		/// then all the varints.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_heroIds_codec
			= Google.Protobuf.FieldCodec.ForInt32(10);
		private Google.Protobuf.Collections.RepeatedField<int> heroIds_ = new Google.Protobuf.Collections.RepeatedField<int>();
	}
}
