/*
 * Declares the hero category and its row type. Init reads a length prefix to find the record's
 * end. It then matches one-byte tags 0 to 6 in ascending order, reading each matched value and the
 * next tag. The record must end exactly where the length says, or a parse error is thrown.
 */
namespace Hotfix.Config
{
	using System;
	using Generator.Config;

	[ConfigAttribute]
	public class HeroConfigCategory : ACategory<HeroConfig>
	{
	}

	public class HeroConfig : IConfig
	{
		public short type;	//宝物类型
		public short xishu;	//属性系数
		public short war;	//战力
		public short fazhan;	//法战发展
		public short fuzhu;	//法战辅助
		public int skillid;	//特性
		public int Id { get; set; }


		//解析自定义类型
		public void Init(byte[] data, ref int position)
		{
			int len = ByteHelper.ReadInt(data, ref position);
			int end = position + len;
			// When the length is zero or less, nothing else is read and the row keeps Id 0 with
			// all stats at 0.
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
				// Tags 1 to 5 are read as shorts and tag 6 as an int. Each value must be stored in
				// the form its reader expects, or every later tag is read from the wrong offset.
				this.type = ByteHelper.ReadShort(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: type");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 2)
			{
				this.xishu = ByteHelper.ReadShort(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: xishu");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 3)
			{
				this.war = ByteHelper.ReadShort(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: war");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 4)
			{
				this.fazhan = ByteHelper.ReadShort(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: fazhan");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 5)
			{
				this.fuzhu = ByteHelper.ReadShort(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: fuzhu");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 6)
			{
				this.skillid = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: skillid");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// Leftover bytes after tag 6's block, or after a tag no block matched, reject the
			// record.
			if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
		}
		
	
	}
}
