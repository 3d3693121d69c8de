/*
 * Defines a record of two ints, an int list, a string and a string list, plus an empty
 * ACategory-based category for it. Init decodes the record from a length-prefixed run of tagged
 * values, with tags 0 to 5 read in rising order. Any tag may be absent, which leaves its field at
 * 0 or null.
 */
using System.Collections.Generic;
using System;

namespace Hotfix.Config
{
	[Config]
	public class ConstConfigCategory : ACategory<ConstConfig>
	{
    }
	public class ConstConfig: IConfig
	{
		public int Id { get; set; }
		public int i1;
		public int i2;
		public List<int> a1;
		public string s1;
		public List<string> strs1;
		public void Init(byte[] data, ref int position)
		{
			int total = ByteHelper.ReadInt(data, ref position);
			// A length of 12 read with position left at 60 sets end to 72, and every field read
			// must finish at or before that point.
			int end = total + position;
			if (position >= end)
			{
				return;
			}
			//index
			byte b = ByteHelper.ReadByte(data, ref position);
			if (b == 0) {
				this.Id = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name);
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 1) {
				this.i1 = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: i1");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 2) {
				this.i2 = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: i2");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 3) {
				// a1 and strs1 come back as List instances from ReadIntList and ReadStringList,
				// unlike the int arrays used by other records. Absent tags leave them null.
				this.a1 = ByteHelper.ReadIntList(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: a1");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 4) {
				this.s1 = ByteHelper.ReadUTF8String(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: s1");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 5) {
				this.strs1 = ByteHelper.ReadStringList(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: strs1");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			// Bytes left once tag 5 is passed mean an unmatched tag, so the record throws.
			if (position < end)
			{
				throw new Exception("解析错误: " + this.GetType().Name);
			}
		}
	}
	
}
