/*
 * Declares the hero star category and a row holding Id plus one int array. Init decodes both from
 * a length-prefixed, tagged record.
 */
namespace Hotfix.Config
{
	using System;
	using Generator.Config;

	[ConfigAttribute]
	public class HeroStarConfigCategory : ACategory<HeroStarConfig>
	{
	}

	public class HeroStarConfig : IConfig
	{
		public int[] per;	//升一级白,绿,蓝,紫,橙,金出现几率 0左闭右闭区间 
		public int Id { get; set; }


		//解析自定义类型
		public void Init(byte[] data, ref int position)
		{
			int len = ByteHelper.ReadInt(data, ref position);
			int end = position + len;
			if (position >= end) return;

			byte _tag_ = ByteHelper.ReadByte(data,ref position);
			if (_tag_ == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name);
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 1)
			{
				// per stays null when the record has no tag 1, so a row can exist with no array at
				// all.
				this.per = ByteHelper.ReadIntArray(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: per");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
		}
		
	
	}
}
