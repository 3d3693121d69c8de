/*
 * Declares the guild level category and its row type. Init decodes a length-prefixed record of
 * tags 0 to 2, each followed by an int value. Missing trailing tags leave their fields at 0.
 */
namespace Hotfix.Config
{
	using System;
	using Generator.Config;

	[ConfigAttribute]
	public class GuildLvConfigCategory : ACategory<GuildLvConfig>
	{
	}

	public class GuildLvConfig : IConfig
	{
		public int memberCount;	//工会成员数量限制
		public int actionPoint;	//弹劾积分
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
				// An overrun while reading Id reports only the type name, unlike the field errors
				// below.
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name);
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 1)
			{
				this.memberCount = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: memberCount");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 2)
			{
				this.actionPoint = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: actionPoint");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// A tag above 2, or tags out of order, leave bytes unread, which this check rejects.
			if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
		}
		
	
	}
}
