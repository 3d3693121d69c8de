using System;
using System.Collections.Generic;

//auto generated do not edit!!!
namespace Hotfix.Config
{
	[Config]
	public class LootConfigCategory: ACategory<LootConfig>
	{
	}
	
	public class LootConfig: IConfig
	{
		public int Id { get; set; }

		public List<int> fixed_ids;

		public List<int> ids_1;

		public List<int> ids_2;

		public List<int> ids_3;

		public List<int> ids_4;

		public List<int> fixed_range_1;

		public int count;

		public bool isSame;

		public int itemType;

		public List<int> ids_range_1;

		public List<int> ids_range_2;

		public List<int> ids_range_3;

		public List<int> ids_range_4;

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
				this.fixed_ids = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: fixed_ids");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 2)
			{
				this.ids_1 = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ids_1");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 3)
			{
				this.ids_2 = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ids_2");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 4)
			{
				this.ids_3 = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ids_3");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 5)
			{
				this.ids_4 = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ids_4");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 6)
			{
				this.fixed_range_1 = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: fixed_range_1");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 7)
			{
				this.count = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: count");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 8)
			{
				this.isSame = ByteHelper.ReadBool(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: isSame");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 9)
			{
				this.itemType = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: itemType");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 10)
			{
				this.ids_range_1 = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ids_range_1");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 11)
			{
				this.ids_range_2 = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ids_range_2");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 12)
			{
				this.ids_range_3 = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ids_range_3");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 13)
			{
				this.ids_range_4 = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ids_range_4");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (position < end)
				throw new Exception("解析错误: " + this.GetType().Name);
		}
	}
}
