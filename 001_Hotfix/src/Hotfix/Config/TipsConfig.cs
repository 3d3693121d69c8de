/*
 * Fills an Id and text record by looping over tag/value pairs until the record's end. Tags may
 * come in any order, a repeated tag overwrites the earlier value, and an unknown tag throws at
 * once.
 */
using System;

namespace Hotfix.Config
{
	public class TipsConfig: IConfig
	{
		public int Id { get; set; }
		public string text;
		public void Init(byte[] data, ref int position)
		{
			int length = ByteHelper.ReadInt(data, ref position);
			long end = position + length;
			while (position < end)
			{
				byte t = ByteHelper.ReadByte(data, ref position);
				if (t == 0)
									this.Id = ByteHelper.ReadInt(data, ref position);
				else if (t == 1)
									this.text = ByteHelper.ReadUTF8String(data, ref position);
				else
					throw new System.Exception("不存在字段, 请重新生成数据类: " + this.GetType().Name);

				if (position > end)
					throw new System.Exception("解析错误: " + this.GetType().Name);
			}
		}
	}
}
