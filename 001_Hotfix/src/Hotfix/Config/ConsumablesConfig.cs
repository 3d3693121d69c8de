/*
 * Decodes a consumable record of Id, showVal, type and an int list param1 from a length-prefixed
 * run of tag and value pairs, with tags 0 to 3 in rising order. Its category inherits everything
 * from ACategory. Missing tags leave defaults, and overrunning the declared length throws.
 */
using System.Collections.Generic;
using System;

namespace Hotfix.Config
{
	[Config]
	public class ConsumablesConfigCategory : ACategory<ConsumablesConfig>
	{
    }
	public class ConsumablesConfig: IConfig
	{
		public int Id { get; set; }
		public int showVal;
		public int type;
		public List<int> param1;
		public void Init(byte[] data, ref int position)
		{
			int total = ByteHelper.ReadInt(data, ref position);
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
				this.showVal = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: showVal");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 2) {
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
				// param1 is a List read by ReadIntList and stays null when tag 3 is absent.
				this.param1 = ByteHelper.ReadIntList(data,ref position);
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
			// A tag above 3, or a tag repeated, leaves unread bytes and fails here.
			if (position < end)
			{
				throw new Exception("解析错误: " + this.GetType().Name);
			}
		}
	}
	
}
