/*
 * Declares the goods table's category type and its row type. The row's Init decodes one
 * length-prefixed record in which each value follows a one-byte tag. Tags are checked in ascending
 * order, and fields whose tags are absent keep their defaults.
 */
namespace Hotfix.Config
{
	using System;
	using Generator.Config;
 
	[ConfigAttribute]
	public class GoodsConfigCategory : ACategory<GoodsConfig>
	{
	}

	public class GoodsConfig : IConfig
	{
		public bool techan;	//是否可摆摊
		public int weight;	//属性：重量
		public int buy_price;	//买价
		public short sale_price;	//卖价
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
				this.techan = ByteHelper.ReadBool(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: techan");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 2)
			{
				this.weight = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: weight");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 3)
			{
				this.buy_price = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: buy_price");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 4)
			{
				// sale_price is read with ReadShort while buy_price uses ReadInt. The record must
				// hold each value in the form its reader expects; a mismatch shifts every later
				// tag and value out of place.
				this.sale_price = ByteHelper.ReadShort(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: sale_price");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// With tags 0 to 4 handled, any unread bytes come from a tag no block consumed, and
			// the record is rejected.
			if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
		}
		
	
	}
}
