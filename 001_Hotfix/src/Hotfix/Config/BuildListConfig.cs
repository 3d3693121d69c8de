/*
 * Defines a building list record with names, category, placement rules and function ids, plus an
 * empty category type over it. Init reads a length-prefixed record of tag bytes 0 to 13 in rising
 * order. Strings use ReadUTF8String, the three small values use ReadShort, three arrays use
 * ReadIntArray and the function ids use ReadIntList. Each value is followed by an end check that
 * either finishes the record, rejects an overrun, or reads the next tag.
 */
using System;
using System.Collections.Generic;

namespace Hotfix.Config
{
    /// <summary>
    /// Adds no members; its behavior comes from ACategory&lt;BuildListConfig&gt;.
    /// </summary>
    [Config]
    public class BuildListConfigCategory: ACategory<BuildListConfig>
	{
    }
    /// <summary>
    /// All fields are public, and within this class only Init assigns them.
    /// </summary>
    public  class BuildListConfig: IConfig
	{
        /// <summary>
		/// 建筑物名称
		/// </summary>
		public string name;
        
        /// <summary>
		/// 建筑物描述
		/// </summary>
		public string des;
        
        /// <summary>
		/// 建筑物类别：0-9:普通 10:禁止联盟玩家进入 11:禁止敌对玩家进入 12:禁止所有玩家进入 20-29:副本建筑
		/// </summary>
		public short category;
        
        /// <summary>
		/// 初始开启格子ID
		/// </summary>
		public int[] initBlockId;
        
        /// <summary>
		/// 是否能被玩家移除
		/// </summary>
		public bool isCanRemove;
        
        /// <summary>
		/// 建筑物类型：1外城区，2内城区
		/// </summary>
		public short blockType;
        
        /// <summary>
		/// 摆放条件:[主城等级]
		/// </summary>
		public int[] put_conditions;
        
        /// <summary>
		/// 最大拥有数量
		/// </summary>
		public short num;
        
        /// <summary>
		/// 官衔限制
		/// </summary>
		public int[] unlockAppoints;
        
        /// <summary>
		/// 底座图标
		/// </summary>
		public string sprite;
        
        /// <summary>
		/// 最大等级
		/// </summary>
		public int height;
        
        /// <summary>
		/// 建筑动画属于那个动画组
		/// </summary>
		public string donghua;
        
        /// <summary>
		/// 功能列表ID
		/// </summary>
		public List<int> functions;
        
        /// <summary>
        /// Filled from tag 0, the first block Init tests.
        /// </summary>
        public int Id { get; set; }
        
        /// <summary>
        /// Reads one record starting at position. On a successful return with a positive length,
        /// position equals the record end. Tags missing from the record leave their fields
        /// untouched, so on a new object they stay 0, false or null.
        /// </summary>
        public void Init(byte[] data, ref int position) {
            // Number of bytes of tagged data that follows. end is the index just past it.
            int sibling = ByteHelper.ReadInt(data, ref position);
            int end = position + sibling;
            // A zero or negative length means an empty record, and nothing after the length is
            // read.
            if(position >= end) return;
            byte index = ByteHelper.ReadByte(data, ref position);
            // Example: a record with tags 0, 1 and 13 sets Id, name and functions. Blocks 2 to 12
            // see an index that does not match and are skipped.
            if (index == 0) //tag:0 field:Id
            {
                this.Id = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name);
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 1) //tag:1 field:name
            {
                // name, des, sprite and donghua are the four string fields, each read with
                // ReadUTF8String.
                this.name = ByteHelper.ReadUTF8String(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "name" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 2) //tag:2 field:des
            {
                this.des = ByteHelper.ReadUTF8String(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "des" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 3) //tag:3 field:category
            {
                // category, blockType and num are shorts read with ReadShort. The ranges listed in
                // their field comments are not checked here.
                this.category = ByteHelper.ReadShort(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "category" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 4) //tag:4 field:initBlockId
            {
                this.initBlockId = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "initBlockId" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 5) //tag:5 field:isCanRemove
            {
                // isCanRemove is the only bool field in this record.
                this.isCanRemove = ByteHelper.ReadBool(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "isCanRemove" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 6) //tag:6 field:blockType
            {
                this.blockType = ByteHelper.ReadShort(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "blockType" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 7) //tag:7 field:put_conditions
            {
                this.put_conditions = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "put_conditions" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 8) //tag:8 field:num
            {
                this.num = ByteHelper.ReadShort(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "num" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 9) //tag:9 field:unlockAppoints
            {
                this.unlockAppoints = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "unlockAppoints" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 10) //tag:10 field:sprite
            {
                this.sprite = ByteHelper.ReadUTF8String(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "sprite" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 11) //tag:11 field:height
            {
                // height is read as a plain int. Its field comment describes it as the maximum
                // level.
                this.height = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "height" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 12) //tag:12 field:donghua
            {
                this.donghua = ByteHelper.ReadUTF8String(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "donghua" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 13) //tag:13 field:functions
            {
                // functions is the only List field and is read with ReadIntList rather than
                // ReadIntArray.
                this.functions = ByteHelper.ReadIntList(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "functions" );
                // As the last known tag, any tag byte read after functions cannot match and leads
                // to the final check.
                index = ByteHelper.ReadByte(data, ref position);
            }
            // Throws when bytes remain after an unmatched tag, such as a repeat, a lower tag or a
            // tag above 13.
            if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
        }
    }
}
