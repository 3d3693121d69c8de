/*
 * Packs a record of long and int values plus a list of Goods into protobuf wire format and reads
 * it back. WriteTo emits the nonzero scalars and every list element in field-number order, and
 * CalculateSize must add up to the same bytes. MergeFrom loops over tags until the input ends. The
 * list is written and read through one shared codec, which nests each Goods as a length-prefixed
 * message parsed by Goods.Parser. Disposer zeroes the scalars and empties the list in place.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Data {
public class GoodsDealRecord : IMessage {
	public static MessageParser<GoodsDealRecord> Parser => _parser;
	private static readonly MessageParser<GoodsDealRecord> _parser = new MessageParser<GoodsDealRecord>(()=> {
		return (GoodsDealRecord)MessagePool.Instance.Fetch(typeof(GoodsDealRecord));
	});

	private long id_;
	public long Id {
		get {return id_;}
		set {
			id_ = value;
		}
	}

	/// <summary>
	/// Tag 18 is field 2 with wire type 2 (length-delimited): each Goods goes out as this tag, then
	/// its CalculateSize as a length, then its own bytes.
	/// </summary>
	private static readonly FieldCodec<Goods> _repeated_goodses_codec = FieldCodec.ForMessage<Goods>(18, Goods.Parser);
	private RepeatedField<Goods> goodses_ = new RepeatedField<Goods>();
	public RepeatedField<Goods> Goodses {
		get {return goodses_;}
		set {
			goodses_ = value;
		}
	}

	private int op_;
	public int Op {
		get {return op_;}
		set {
			op_ = value;
		}
	}

	private int tax_;
	public int Tax {
		get {return tax_;}
		set {
			tax_ = value;
		}
	}

	private long val_;
	public long Val {
		get {return val_;}
		set {
			val_ = value;
		}
	}

	private long time_;
	public long Time {
		get {return time_;}
		set {
			time_ = value;
		}
	}

	private long cityId_;
	public long CityId {
		get {return cityId_;}
		set {
			cityId_ = value;
		}
	}

	private long profit_;
	public long Profit {
		get {return profit_;}
		set {
			profit_ = value;
		}
	}


	public void WriteTo(CodedOutputStream output) {
		if(Id != 0L) {
			output.WriteRawTag(8);
			output.WriteInt64(Id);
		}
		// An empty list writes nothing. Three elements write three separate tag-length-body
		// entries, not one packed block.
		goodses_.WriteTo(output, _repeated_goodses_codec);
		if(Op != 0) {
			output.WriteRawTag(24);
			output.WriteInt32(Op);
		}
		if(Tax != 0) {
			output.WriteRawTag(32);
			output.WriteInt32(Tax);
		}
		if(Val != 0L) {
			output.WriteRawTag(40);
			output.WriteInt64(Val);
		}
		if(Time != 0L) {
			output.WriteRawTag(48);
			output.WriteInt64(Time);
		}
		if(CityId != 0L) {
			output.WriteRawTag(56);
			output.WriteInt64(CityId);
		}
		if(Profit != 0L) {
			output.WriteRawTag(64);
			output.WriteInt64(Profit);
		}
	}

	public int CalculateSize() {
		int num = 0;
		if (Id != 0L) {
			num += 1 + CodedOutputStream.ComputeInt64Size(Id);
		}
		// Counts the tag, the length prefix and the body of every element, matching what WriteTo
		// emits for the list.
		num += goodses_.CalculateSize(_repeated_goodses_codec);
		if (Op != 0) {
			num += 1 + CodedOutputStream.ComputeInt32Size(Op);
		}
		if (Tax != 0) {
			num += 1 + CodedOutputStream.ComputeInt32Size(Tax);
		}
		if (Val != 0L) {
			num += 1 + CodedOutputStream.ComputeInt64Size(Val);
		}
		if (Time != 0L) {
			num += 1 + CodedOutputStream.ComputeInt64Size(Time);
		}
		if (CityId != 0L) {
			num += 1 + CodedOutputStream.ComputeInt64Size(CityId);
		}
		if (Profit != 0L) {
			num += 1 + CodedOutputStream.ComputeInt64Size(Profit);
		}
		return num;
	}

	public void Disposer() {
		id_ = 0L;
		// Empties the existing list object instead of assigning a new one, so any reference
		// already taken from Goodses also sees it empty.
		goodses_.Clear();
		op_ = 0;
		tax_ = 0;
		val_ = 0L;
		time_ = 0L;
		cityId_ = 0L;
		profit_ = 0L;
	}

	public void MergeFrom(CodedInputStream input) {
		uint num;
		while ((num = input.ReadTag()) != 0) {
			switch(num) {
				default:
					input.SkipLastField();
					break;
				case 8: {
					Id = input.ReadInt64();
					break;
				}
				case 18: {
					// Appends instead of replacing: each occurrence of tag 18 adds one Goods.
					// Merging two inputs therefore concatenates their lists, while each scalar
					// field keeps the last value read.
					goodses_.AddEntriesFrom(input, _repeated_goodses_codec);
					break;
				}
				case 24: {
					Op = input.ReadInt32();
					break;
				}
				case 32: {
					Tax = input.ReadInt32();
					break;
				}
				case 40: {
					Val = input.ReadInt64();
					break;
				}
				case 48: {
					Time = input.ReadInt64();
					break;
				}
				case 56: {
					CityId = input.ReadInt64();
					break;
				}
				case 64: {
					Profit = input.ReadInt64();
					break;
				}
			}
		}
	}
}
}
