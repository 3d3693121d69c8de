using System;

//auto generated do not edit!!!
namespace Hotfix.Config
{
	[Config]
	public class LevelRefreshRuleConfigCategory: ACategory2<LevelRefreshRuleConfig>
	{
	}
	
	public class LevelRefreshRuleConfig: IConfig2
	{
		public int Id { get; set; }
		public int Id2 { get; set; }

		public int[] pos;

		public int[] ids;

		public int min_count;

		public int max_count;

		public int startTime;

		public int interval;

		public int refreshCount;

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
				this.Id2 = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name);
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 2)
			{
				this.pos = ByteHelper.ReadIntArray(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: pos");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 3)
			{
				this.ids = ByteHelper.ReadIntArray(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ids");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 4)
			{
				this.min_count = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: min_count");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 5)
			{
				this.max_count = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: max_count");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 6)
			{
				this.startTime = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: startTime");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 7)
			{
				this.interval = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: interval");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 8)
			{
				this.refreshCount = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: refreshCount");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (position < end)
				throw new Exception("解析错误: " + this.GetType().Name);
		}
	}
}
