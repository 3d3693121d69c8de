/*
 * Declares the level item category and its row type. Init decodes one length-prefixed record of
 * tags 0 to 4 in ascending order, mixing int values with one UTF-8 string. Absent trailing tags
 * leave their fields at defaults.
 */
namespace Hotfix.Config
{
	using System;
	using Generator.Config;

	[ConfigAttribute]
	public class LevelItemConfigCategory : ACategory<LevelItemConfig>
	{
	}

	public class LevelItemConfig : IConfig
	{
		public int type;	//物件类型 1密室配置 2角色 3遣散物 4已破坏物件 =5密室遣散
		public string prefabName;	//预制体名
		public int radius;	//遣散半径
		public int funId;	//可操作物件对应功能id，功能管控由ActionController.cs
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
				this.type = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: type");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 2)
			{
				// prefabName is the row's only string and stays null when tag 2 is missing.
				this.prefabName = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: prefabName");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 3)
			{
				// radius is read as an int, so any fractional scale has to come from elsewhere.
				this.radius = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: radius");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 4)
			{
				this.funId = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: funId");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// A tag above 4 or out of order leaves bytes unread here and the record is rejected.
			if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
		}
		
	
	}
}
