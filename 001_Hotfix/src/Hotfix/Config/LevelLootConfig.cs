using System;
using System.Collections.Generic;

//auto generated do not edit!!!
namespace Hotfix.Config
{
	public class LevelLootConfig: IConfig
	{
		public int Id { get; set; }

		public List<int> fixed_ids;

		public List<int> ids_1;

		public List<int> ids_2;

		public List<int> ids_3;

		public List<int> ids_4;

		public List<int> ids_many;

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
				this.ids_many = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ids_many");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (position < end)
				throw new Exception("解析错误: " + this.GetType().Name);
		}
	}
}
