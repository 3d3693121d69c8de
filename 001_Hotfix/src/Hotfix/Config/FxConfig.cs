/*
 * Holds one effect record and fills it from bytes through Init. Init reads an int length to find
 * where the record ends. It then walks tags 0 to 8 in ascending order, reading a value and then
 * the next tag byte whenever the current tag matches. A field whose tag is absent keeps its
 * default, so records may skip fields but must keep the remaining ones in tag order. On success
 * the shared position is left exactly at the record's end, ready for the caller's next record.
 */
namespace Hotfix.Config
{
	using System;
	using Generator.Config;

	public class FxConfig : IConfig
	{
		public string Name;
		public bool IsCycle;
		public int Time;
		public int[] FxType;
		public bool IsBinding;
		public int BodyPart;
		public bool isCanRepeat;
		public int[] pos_offset;
		public int Id { get; set; }


		//解析自定义类型
		public void Init(byte[] data, ref int position)
		{
			int len = ByteHelper.ReadInt(data, ref position);
			// end is the first byte after this record; a length of zero or less returns at once,
			// leaving every field at its default.
			int end = position + len;
			if (position >= end) return;

			byte _tag_ = ByteHelper.ReadByte(data,ref position);
			if (_tag_ == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				// Passing end means a value ran past the record's declared length, so the record
				// is rejected instead of being read into the next one.
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name);
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// Each block only compares the current tag. A record holding tag 0, Id, tag 3, Time
			// therefore skips the Name and IsCycle blocks, leaving Name null and IsCycle false.
			if (_tag_ == 1)
			{
				this.Name = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: Name");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 2)
			{
				this.IsCycle = ByteHelper.ReadBool(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: IsCycle");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 3)
			{
				this.Time = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: Time");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 4)
			{
				this.FxType = ByteHelper.ReadIntArray(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: FxType");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 5)
			{
				this.IsBinding = ByteHelper.ReadBool(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: IsBinding");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 6)
			{
				this.BodyPart = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: BodyPart");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 7)
			{
				this.isCanRepeat = ByteHelper.ReadBool(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: isCanRepeat");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 8)
			{
				this.pos_offset = ByteHelper.ReadIntArray(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: pos_offset");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// Leftover bytes mean the last tag read matched no later block (out of order, repeated
			// or above 8), so the record fails.
			if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
		}
		
	
	}
}
