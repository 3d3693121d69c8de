/*
 * Stores three int counts and converts them to and from protobuf wire format with the same write,
 * size and merge pattern as Goods. Zero fields are omitted, tags 8, 16 and 24 select fields 1 to
 * 3, and unknown tags are skipped. Parser takes its instances from MessagePool, and Disposer
 * zeroes every field.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Data {
public class Item : IMessage {
	public static MessageParser<Item> Parser => _parser;
	private static readonly MessageParser<Item> _parser = new MessageParser<Item>(()=> {
		return (Item)MessagePool.Instance.Fetch(typeof(Item));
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

	private int tempCount_;
	public int TempCount {
		get {return tempCount_;}
		set {
			tempCount_ = value;
		}
	}


	public void WriteTo(CodedOutputStream output) {
		if(Cid != 0) {
			output.WriteRawTag(8);
			output.WriteInt32(Cid);
		}
		if(Count != 0) {
			output.WriteRawTag(16);
			output.WriteInt32(Count);
		}
		if(TempCount != 0) {
			output.WriteRawTag(24);
			output.WriteInt32(TempCount);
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
		if (TempCount != 0) {
			num += 1 + CodedOutputStream.ComputeInt32Size(TempCount);
		}
		return num;
	}

	public void Disposer() {
		cid_ = 0;
		count_ = 0;
		tempCount_ = 0;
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
					TempCount = input.ReadInt32();
					break;
				}
			}
		}
	}
	/// <summary>
	/// Computed on each read and never serialized, so it appears in none of WriteTo, CalculateSize
	/// or MergeFrom. For example, Count 5 and TempCount 3 give 8.
	/// </summary>
	public int TotalCount {
		get {return count_ + tempCount_;}
	}

}
}
