/*
 * Holds a two-key config record (Id and Id2) filled from a tagged binary buffer by Init. After an
 * int length, tags 0 to 11 must come in ascending order, each followed by its value, and missing
 * tags leave fields unchanged. need and num are int arrays and the rest are ints, all read through
 * ByteHelper from the caller's shared cursor.
 */
using System;

namespace Hotfix.Config
{
	public class TechnologyConfig: IConfig2
	{
		public int Id { get; set; }
		public int Id2 { get; set; }
		public int type_id;
		public int open_level;
		public int[] need;
		public int[] num;
		public int mu;
		public int liang;
		public int tie;
		public int yin;
		public int fight;
		public int time;
		public void Init(byte[] data, ref int position)
		{
			int length = ByteHelper.ReadInt(data, ref position);
			// end is computed from the cursor after the length prefix, so the length counts only
			// the tag/value bytes.
			long end = position + length;
			// With a zero or negative length nothing is read and the record stays as it was.
			if (position >= end)
				return;
			byte t = ByteHelper.ReadByte(data, ref position);
			if (t == 0)
			{
							this.Id = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name);
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 1)
			{
							this.Id2 = ByteHelper.ReadInt(data, ref position);
							// Reaching end after Id2 returns with every other field untouched, so
							// a record carrying only its keys is accepted.
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name);
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 2)
			{
							this.type_id = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: type_id");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 3)
			{
							this.open_level = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: open_level");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 4)
			{
							// need and num are read as separate arrays, and nothing here compares
							// their lengths.
							this.need = ByteHelper.ReadIntArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: need");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 5)
			{
							this.num = ByteHelper.ReadIntArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: num");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 6)
			{
							this.mu = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: mu");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 7)
			{
							this.liang = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: liang");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 8)
			{
							this.tie = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: tie");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 9)
			{
							this.yin = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: yin");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 10)
			{
							this.fight = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: fight");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 11)
			{
							// Example: tags 0, 1, 6 and 11 fill Id, Id2, mu and time. Tests 2 to 5
							// and 7 to 10 fail on the tag in hand, leaving those fields as they
							// were.
							this.time = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: time");
				t = ByteHelper.ReadByte(data, ref position);
			}
			// Unconsumed bytes mean the last tag read matched no block, for instance a tag lower
			// than one already seen, and the record is rejected.
			if (position < end)
				throw new System.Exception("解析错误: " + this.GetType().Name);
		}
	}
}
