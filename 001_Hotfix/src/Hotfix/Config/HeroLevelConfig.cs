/*
 * Declares the hero level category and its row type, with five int values under tags 1 to 5 after
 * the Id tag 0. Init walks those tags in ascending order. It stops as soon as the record's
 * declared length is used up and throws on an overrun or leftover bytes.
 */
namespace Hotfix.Config
{
	using System;
	using Generator.Config;

	[ConfigAttribute]
	public class HeroLevelConfigCategory : ACategory<HeroLevelConfig>
	{
	}

	public class HeroLevelConfig : IConfig
	{
		//绿色 蓝色 紫色 橙色 金色
		public int green;
		/// <summary>
		/// Each color has its own tag, following the order in the comment above: green 1, blue 2,
		/// purple 3, orange 4, golden 5.
		/// </summary>
		public int blue;
		public int purple;
		public int orange;
		public int golden;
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
				// A record that stops after tag 3 returns from the purple block, leaving orange
				// and golden at 0.
				this.green = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: green");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 2)
			{
				this.blue = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: blue");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 3)
			{
				this.purple = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: purple");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 4)
			{
				this.orange = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: orange");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 5)
			{
				this.golden = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: golden");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// A tag out of order or above 5 leaves bytes unread, and the record is rejected.
			if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
		}
		
	
	}
}
