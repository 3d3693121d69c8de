/*
 * Holds a three-field config record filled from a tagged binary buffer. After an int length, tags
 * 0 to 2 may appear in ascending order, each followed by Id, score (int) or icon (string). Absent
 * tags leave their fields unchanged, and reaching the record's end returns at once.
 */
using System;

namespace Hotfix.Config
{
	public class TradeTeamLevel: IConfig
	{
		public int Id { get; set; }
		public int score;
		public string icon;
		public void Init(byte[] data, ref int position)
		{
			int length = ByteHelper.ReadInt(data, ref position);
			long end = position + length;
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
							this.score = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: score");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 2)
			{
							this.icon = ByteHelper.ReadUTF8String(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: icon");
				t = ByteHelper.ReadByte(data, ref position);
			}
			// Leftover bytes, such as from a tag above 2 or one out of order, reject the record.
			if (position < end)
				throw new System.Exception("解析错误: " + this.GetType().Name);
		}
	}
}
