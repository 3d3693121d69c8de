using System;
using System.Collections.Generic;

//auto generated do not edit!!!
namespace Hotfix.Config
{
	[Config]
	public class MapCityConfigCategory: ACategory<MapCityConfig>
	{
	}
	
	public class MapCityConfig: IConfig
	{
		public int Id { get; set; }

		public int count;

		public int characterid;

		public string SpriteName;

		public List<int> SpecialtyItems;

		public List<int> Items;

		public int[] countRefresh;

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
				this.count = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: count");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 2)
			{
				this.characterid = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: characterid");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 3)
			{
				this.SpriteName = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: SpriteName");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 4)
			{
				this.SpecialtyItems = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: SpecialtyItems");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 5)
			{
				this.Items = ByteHelper.ReadIntList(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: Items");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 6)
			{
				this.countRefresh = ByteHelper.ReadIntArray(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: countRefresh");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (position < end)
				throw new Exception("解析错误: " + this.GetType().Name);
		}
	}
}
