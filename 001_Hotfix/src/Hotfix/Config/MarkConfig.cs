using System;

//auto generated do not edit!!!
namespace Hotfix.Config
{
	[Config]
	public class MarkConfigCategory: ACategory<MarkConfig>
	{
	}
	
	public class MarkConfig: IConfig
	{
		public int Id { get; set; }

		public string fx;

		public int TriggerCount;

		public int CostCount;

		public int Auto;

		public int TriggerCD;

		public int LastTime;

		public int AddTalentID;

		public int TriggerTalentID;

		public int TalentIDs;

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
				this.fx = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: fx");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 2)
			{
				this.TriggerCount = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: TriggerCount");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 3)
			{
				this.CostCount = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: CostCount");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 4)
			{
				this.Auto = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: Auto");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 5)
			{
				this.TriggerCD = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: TriggerCD");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 6)
			{
				this.LastTime = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: LastTime");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 7)
			{
				this.AddTalentID = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: AddTalentID");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 8)
			{
				this.TriggerTalentID = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: TriggerTalentID");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (type == 9)
			{
				this.TalentIDs = ByteHelper.ReadInt(data, ref position);
				if (position == end)
					return;
				if (position > end)
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: TalentIDs");
				type = ByteHelper.ReadByte(data, ref position);
			}

			if (position < end)
				throw new Exception("解析错误: " + this.GetType().Name);
		}
	}
}
