using System;
using System.Collections.Generic;

//auto generated do not edit!!!
namespace Hotfix.Config
{
	[Config]
	public class MapRefreshRuleConfigCategory: ACategory<MapRefreshRuleConfig>
	{
	}
	
	public class MapRefreshRuleConfig: IConfig
	{
		public int Id { get; set; }

		public bool isOpen;

		public int group;

		public int dis;

		public List<int> areaId;

		public int[] id_range;

		public int[] refreshRule;

		public int res_num;

		public int res_time;

		public int res_loss_time;

		public void Init(byte[] data, ref int position)
		{
			int count = ByteHelper.ReadInt(data, ref position);
			int end = position + count;
			if (position >= end) return;
			byte type = ByteHelper.ReadByte(data, ref position);
			if (type == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name);
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 1)
			{
				this.isOpen = ByteHelper.ReadBool(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: isOpen");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 2)
			{
				this.group = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: group");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 3)
			{
				this.dis = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: dis");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 4)
			{
				this.areaId = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: areaId");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 5)
			{
				this.id_range = ByteHelper.ReadIntArray(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: id_range");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 6)
			{
				this.refreshRule = ByteHelper.ReadIntArray(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: refreshRule");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 7)
			{
				this.res_num = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: res_num");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 8)
			{
				this.res_time = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: res_time");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 9)
			{
				this.res_loss_time = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: res_loss_time");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (position < end)
				throw new Exception("解析错误: " + this.GetType().Name);
		}
	}
}
