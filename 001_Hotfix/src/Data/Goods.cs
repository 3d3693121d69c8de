/*
 * Holds three integer values and converts them to and from protobuf wire format by hand. WriteTo
 * emits each nonzero field as a varint after its tag, and a zero field is left out. CalculateSize
 * predicts the exact byte count of that output. MergeFrom reads tags until the input ends, sets
 * the matching field and skips any other tag. Parser gets its instances from MessagePool, and
 * Disposer zeroes all three fields.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Data {
public class Goods : IMessage {
	public static MessageParser<Goods> Parser => _parser;
	private static readonly MessageParser<Goods> _parser = new MessageParser<Goods>(()=> {
		return (Goods)MessagePool.Instance.Fetch(typeof(Goods));
	});

	private int cid_;
	public int Cid {
		get {return cid_;}
		set {
			cid_ = value;
		}
	}

	private int count_;
	public int Count {
		get {return count_;}
		set {
			count_ = value;
		}
	}

	private int price_;
	public int Price {
		get {return price_;}
		set {
			price_ = value;
		}
	}


	public void WriteTo(CodedOutputStream output) {
		if(Cid != 0) {
			// A tag is the field number shifted left by 3 plus the wire type, so tag 8 is field 1
			// as a varint (wire type 0), and 16 and 24 are fields 2 and 3.
			output.WriteRawTag(8);
			output.WriteInt32(Cid);
		}
		if(Count != 0) {
			output.WriteRawTag(16);
			output.WriteInt32(Count);
		}
		if(Price != 0) {
			output.WriteRawTag(24);
			output.WriteInt32(Price);
		}
	}

	public int CalculateSize() {
		int num = 0;
		if (Cid != 0) {
			num += 1 + CodedOutputStream.ComputeInt32Size(Cid);
		}
		if (Count != 0) {
			num += 1 + CodedOutputStream.ComputeInt32Size(Count);
		}
		if (Price != 0) {
			num += 1 + CodedOutputStream.ComputeInt32Size(Price);
		}
		return num;
	}

	public void Disposer() {
		cid_ = 0;
		count_ = 0;
		price_ = 0;
	}

	public void MergeFrom(CodedInputStream input) {
		uint num;
		while ((num = input.ReadTag()) != 0) {
			switch(num) {
				default:
					input.SkipLastField();
					break;
				case 8: {
					Cid = input.ReadInt32();
					break;
				}
				case 16: {
					Count = input.ReadInt32();
					break;
				}
				case 24: {
					Price = input.ReadInt32();
					break;
				}
			}
		}
	}
}
}
