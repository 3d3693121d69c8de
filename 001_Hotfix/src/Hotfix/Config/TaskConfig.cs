/*
 * Holds a config record with eighteen tagged fields, filled from a binary buffer by Init. The
 * buffer holds an int length, then tag/value pairs with tags 0 to 17 in ascending order. A tag may
 * be skipped, which leaves that field as it was. Each value's reader is chosen by the field's
 * type, so byte, short, int, string, int array and int list fields each consume their own width
 * from the shared cursor.
 */
using System;
using System.Collections.Generic;

namespace Hotfix.Config
{
    public class TaskConfig: IConfig
    {
        public int Id { get; set; }
		public byte type;
		public string name;
		public string des;
		public string sprite;
		public byte level;
		public int[] refreshTime;
		public int sendcost;
		public int acceptCount;
		public short count;
		public int preTaskId;
		public int min_lv;
		public int max_lv;
		public int[] acceptIds;
		public int[] conditionIds;
		public List<int> costs;
		public int[] huyue;
		public int lootId;
        /// <summary>
        /// Advances position past this record, and on a normal finish it equals the record's end.
        /// Fields not present keep whatever values the instance already had.
        /// </summary>
        public void Init(byte[] data, ref int position)
        {
            int length = ByteHelper.ReadInt(data, ref position);
			long end = position + length;
			// A zero or negative length reads no tags and returns with position just after the
			// length prefix.
			if (position >= end)
				return;
			// Only one tag byte is read ahead. Each if block consumes it when it matches and then
			// reads the next one, so the chain works as a single forward pass.
			byte t = ByteHelper.ReadByte(data, ref position);
			if (t == 0)
			{
							this.Id = ByteHelper.ReadInt(data, ref position);
							// Landing exactly on end means no further tags follow, so the
							// remaining blocks are skipped.
							if (position == end)
								return;
							// Overshooting end means the value ran past the declared length. For
							// Id the message carries the type name only.
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name);
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 1)
			{
							// type and level are byte fields, so ReadByte is used instead of
							// ReadInt. The written data must match, or every later tag is misread.
							this.type = ByteHelper.ReadByte(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: type");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 2)
			{
							this.name = ByteHelper.ReadUTF8String(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: name");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 3)
			{
							this.des = ByteHelper.ReadUTF8String(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: des");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 4)
			{
							this.sprite = ByteHelper.ReadUTF8String(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: sprite");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 5)
			{
							this.level = ByteHelper.ReadByte(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: level");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 6)
			{
							this.refreshTime = ByteHelper.ReadIntArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: refreshTime");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 7)
			{
							this.sendcost = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: sendcost");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 8)
			{
							this.acceptCount = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: acceptCount");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 9)
			{
							// count is a short and goes through ReadShort. Reading it with another
							// width would shift every following tag.
							this.count = ByteHelper.ReadShort(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: count");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 10)
			{
							this.preTaskId = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: preTaskId");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 11)
			{
							this.min_lv = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: min_lv");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 12)
			{
							this.max_lv = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: max_lv");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 13)
			{
							this.acceptIds = ByteHelper.ReadIntArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: acceptIds");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 14)
			{
							this.conditionIds = ByteHelper.ReadIntArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: conditionIds");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 15)
			{
							// costs is the only List field and is filled by ReadIntList, while the
							// other int sequences are arrays.
							this.costs = ByteHelper.ReadIntList(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: costs");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 16)
			{
							this.huyue = ByteHelper.ReadIntArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: huyue");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 17)
			{
							// Example: with tags 0, 2 and 17 only, Id is read, tag 2 skips test 1
							// and fills name, tag 17 passes tests 3 to 16, then lootId is read and
							// position meets end.
							this.lootId = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: lootId");
				t = ByteHelper.ReadByte(data, ref position);
			}
			// Bytes remaining here mean the last tag read matched no block, either unknown or
			// already passed, as with tag 3 arriving after tag 5.
			if (position < end)
				throw new System.Exception("解析错误: " + this.GetType().Name);
        }
    }
}
