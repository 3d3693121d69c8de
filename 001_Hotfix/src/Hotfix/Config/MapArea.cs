using System;

//auto generated do not edit!!!
namespace Hotfix.Config
{
	[Config]
	public class MapAreaCategory: ACategory<MapArea>
	{
	}
	
	public class MapArea: IConfig
	{
		public int Id { get; set; }

		public string map_text;

		public int[] x_range;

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
				this.map_text = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: map_text");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 2)
			{
				this.x_range = ByteHelper.ReadIntArray(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: x_range");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (position < end)
				throw new Exception("解析错误: " + this.GetType().Name);
		}
	}
}
