/*
 * Fills a record holding a long Riches value and an Evaluate string from a length-prefixed binary
 * record. It uses the same scheme as the other configs: tags 0 to 2 in ascending order, each
 * followed by its value. Any tag may be left out, and an exception is thrown when a value overruns
 * the record or bytes remain unread.
 */
using System;
namespace Hotfix.Config
{
	public class RichesConfig: IConfig
	{
		public long Riches;
		public string Evaluate;
		public int Id { get; set; }
		public void Init(byte[] data, ref int position)
		{
			int num1= ByteHelper.ReadInt(data, ref position);
			int num2 = position + num1;
			if (position >= num2)
			{
				return;
			}
			byte vtype= ByteHelper.ReadByte(data, ref position);
			if (vtype == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name}");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 1)
			{
				// Riches is read with ReadLong, the only 64-bit field here.
				this.Riches = ByteHelper.ReadLong(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: Riches");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 2)
			{
				this.Evaluate = ByteHelper.ReadUTF8String(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: Evaluate");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (position < num2)
			{
				throw new Exception($"解析错误: {GetType().Name}");
			}
		}

	}
}
