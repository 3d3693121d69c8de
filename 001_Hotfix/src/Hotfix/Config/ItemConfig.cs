/*
 * Declares the item category and its row type. Init reads an int length to bound the record, then
 * matches one-byte tags 0 to 8 in ascending order, reading each matched value and then the next
 * tag. Strings, shorts, ints and a list are each read with their own ByteHelper reader. The record
 * is rejected if a value overruns the length or bytes remain unread.
 */
namespace Hotfix.Config
{
	using System;
	using System.Collections.Generic;
	using Generator.Config;

	[ConfigAttribute]
	public class ItemConfigCategory : ACategory<ItemConfig>
	{
	}

	public class ItemConfig : IConfig
	{
		public string sprite;	//图标
		public string pic;	//图片
		public short quality;	//品质
		public short overlayCount;	//叠加
		public int toGold;	//直接转化成游戏币的数量
		public int yuanbao;	//元宝数量
		public int gold;	//角色卡
		public List<int> params1;	//额外参数
		public int Id { get; set; }


		//解析自定义类型
		public void Init(byte[] data, ref int position)
		{
			int len = ByteHelper.ReadInt(data, ref position);
			int end = position + len;
			// A length of zero or less leaves the row empty, with Id 0, null strings and a null
			// list.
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
				// sprite and pic come from ReadUTF8String and stay null when their tags 1 and 2
				// are absent.
				this.sprite = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: sprite");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 2)
			{
				this.pic = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: pic");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 3)
			{
				// quality and overlayCount use ReadShort, the only short fields in this row. Their
				// stored width must match, or every later tag is misread.
				this.quality = ByteHelper.ReadShort(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: quality");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 4)
			{
				this.overlayCount = ByteHelper.ReadShort(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: overlayCount");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 5)
			{
				this.toGold = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: toGold");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 6)
			{
				this.yuanbao = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: yuanbao");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 7)
			{
				// gold is an int filled from tag 7; the record decides the value, nothing is
				// derived here.
				this.gold = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: gold");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 8)
			{
				// params1 is a List<int> from ReadIntList and is null when tag 8 is missing.
				this.params1 = ByteHelper.ReadIntList(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: params1");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// A record carrying tags 0, 3 and 8 in that order is accepted. One carrying tag 8
			// before tag 3 leaves unread bytes and throws here.
			if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
		}
		
	
	}
}
