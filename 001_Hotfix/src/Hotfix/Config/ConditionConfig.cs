/*
 * Declares the condition record and its empty category, which takes all its behaviour from
 * ACategory. Init reads a length prefix, then optional tag and value pairs for tags 0 to 5 in
 * rising order, each value an int: Id, tipId, type and three parameters. Missing tags leave their
 * fields at 0, and a value running past the declared end throws.
 */
using System;

namespace Hotfix.Config
{
	[Config]
	public class ConditionConfigCategory : ACategory<ConditionConfig>
	{
    }
	public class ConditionConfig: IConfig
	{
		public int Id { get; set; }
		public int tipId;
		public int type;
		public int param1;
		public int param2;
		public int param3;
		public void Init(byte[] data, ref int position)
		{
			int total = ByteHelper.ReadInt(data, ref position);
			// end is measured from just after the length, and a length of 0 returns at once with
			// all fields at 0.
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
				this.tipId = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: tipId");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 2) {
				// type and the three params are stored as read; nothing here checks their range or
				// how they relate.
				this.type = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: type");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 3) {
				this.param1 = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: param1");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 4) {
				this.param2 = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: param2");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 5) {
				this.param3 = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: param3");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			// Remaining bytes after tag 5 show the record held an unexpected tag order, so it is
			// rejected rather than cut short.
			if (position < end)
			{
				throw new Exception("解析错误: " + this.GetType().Name);
			}
		}
	}
}
