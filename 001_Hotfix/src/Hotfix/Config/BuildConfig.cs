/*
 * Defines a building upgrade record that carries two integer properties, Id and Id2, plus an empty
 * category type over it. Init reads a length-prefixed run of tag bytes 0 to 18, each followed by
 * its value, and fills the matching field. Tags may be skipped but must rise, and the record must
 * end exactly after a value. The five resource costs and the upgrade time are read as longs. The
 * base attributes, output type and power are ints, while the conditions, cost items, auto output
 * and building buff are int arrays.
 */
using System;

namespace Hotfix.Config
{
    /// <summary>
    /// Adds no members, so everything this category does comes from ACategory2&lt;BuildConfig&gt;.
    /// </summary>
    [Config]
    public class BuildConfigCategory: ACategory2<BuildConfig>
	{
    }
    /// <summary>
    /// All fields are public, and within this class only Init assigns them.
    /// </summary>
    public  class BuildConfig: IConfig2
	{
        /// <summary>
		/// 可升级等级条件，对应主城等级
		/// </summary>
		public int[] upgrade_conditions;
        
        /// <summary>
		/// 升级所需木头
		/// </summary>
		public long wood;
        
        /// <summary>
		/// 升级所需粮食
		/// </summary>
		public long food;
        
        /// <summary>
		/// 升级所需铁
		/// </summary>
		public long tie;
        
        /// <summary>
		/// 升级所需银锭
		/// </summary>
		public long yin;
        
        /// <summary>
		/// 升级所需金锭
		/// </summary>
		public long jin;
        
        /// <summary>
		/// 升级所需时间(秒)
		/// </summary>
		public long time_sec;
        
        /// <summary>
		/// 升级所需道具
		/// </summary>
		public int[] costitems;
        
		/// <summary>
		/// Read from tag 10 as an int array, after costitems (tag 9) and before outputId (tag 11).
		/// On a new object it is null when the tag is absent.
		/// </summary>
		public int[] autoOutput;
        
        /// <summary>
		/// 建筑产出类型
		/// </summary>
		public int outputId;
        
        /// <summary>
		/// 兵种基础属性HP
		/// </summary>
		public int attr1;
        
        /// <summary>
		/// 兵种基础属性攻击
		/// </summary>
		public int attr2;
        
        /// <summary>
		/// 兵种基础属性物理防御
		/// </summary>
		public int attr3;
        
        /// <summary>
		/// 兵种基础属性魔法防御
		/// </summary>
		public int attr4;
        
        /// <summary>
		/// 兵种基础属性速度
		/// </summary>
		public int attr5;
        
        /// <summary>
		/// 战力
		/// </summary>
		public int power;
        
        /// <summary>
		/// 建筑buff
		/// </summary>
		public int[] effect1;
        
        /// <summary>
        /// Filled from tag 0, the first block Init tests.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Filled from tag 1, right after Id. Like Id, an overrun here reports only the type name,
        /// without a field name.
        /// </summary>
        public int Id2 { get; set; }
        
        /// <summary>
        /// Reads one record starting at position. On a successful return with a positive length,
        /// position equals the record end, so consecutive records can be read from one buffer.
        /// Fields whose tags are absent are not touched.
        /// </summary>
        public void Init(byte[] data, ref int position) {
            // Number of bytes of tagged data that follows. end is the index just past it.
            int sibling = ByteHelper.ReadInt(data, ref position);
            int end = position + sibling;
            // A zero or negative length means a record with no fields. Position stays right after
            // the length.
            if(position >= end) return;
            byte index = ByteHelper.ReadByte(data, ref position);
            // Example: a record with tags 0, 1, 3 and 8 sets Id, Id2, wood and time_sec. The
            // blocks for tags 2 and 4 to 7 see an index that does not match and are passed over.
            if (index == 0) //tag:0 field:Id
            {
                this.Id = ByteHelper.ReadInt(data, ref position);
                // Ending exactly at end is the normal exit, and no further tag byte is read.
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name);
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 1) //tag:1 field:Id2
            {
                this.Id2 = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name);
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 2) //tag:2 field:upgrade_conditions
            {
                // upgrade_conditions, costitems, autoOutput and effect1 are the array fields. Each
                // is read whole by ReadIntArray before its end check.
                this.upgrade_conditions = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "upgrade_conditions" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 3) //tag:3 field:wood
            {
                // Tags 3 to 8 use ReadLong. The reader chosen for each tag has to match how the
                // value was written, or every later tag is read from the wrong place.
                this.wood = ByteHelper.ReadLong(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "wood" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 4) //tag:4 field:food
            {
                this.food = ByteHelper.ReadLong(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "food" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 5) //tag:5 field:tie
            {
                this.tie = ByteHelper.ReadLong(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "tie" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 6) //tag:6 field:yin
            {
                this.yin = ByteHelper.ReadLong(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "yin" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 7) //tag:7 field:jin
            {
                this.jin = ByteHelper.ReadLong(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "jin" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 8) //tag:8 field:time_sec
            {
                // time_sec is stored as read; Init does not check its sign or range.
                this.time_sec = ByteHelper.ReadLong(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "time_sec" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 9) //tag:9 field:costitems
            {
                this.costitems = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "costitems" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 10) //tag:10 field:autoOutput
            {
                this.autoOutput = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "autoOutput" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 11) //tag:11 field:outputId
            {
                // outputId is a single int read from tag 11, unlike the autoOutput array just
                // before it.
                this.outputId = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "outputId" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 12) //tag:12 field:attr1
            {
                // attr1 to attr5 occupy tags 12 to 16 in order. A record that stops after any of
                // them leaves the rest at their prior values.
                this.attr1 = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "attr1" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 13) //tag:13 field:attr2
            {
                this.attr2 = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "attr2" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 14) //tag:14 field:attr3
            {
                this.attr3 = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "attr3" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 15) //tag:15 field:attr4
            {
                this.attr4 = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "attr4" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 16) //tag:16 field:attr5
            {
                this.attr5 = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "attr5" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 17) //tag:17 field:power
            {
                // power comes from tag 17 and is stored as read.
                this.power = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "power" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 18) //tag:18 field:effect1
            {
                // effect1 is the last known field. Any tag byte read after it matches nothing and
                // falls through to the final check.
                this.effect1 = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "effect1" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            // Throws when bytes remain after an unmatched tag, such as a repeat, a step back to a
            // lower tag or a tag above 18.
            if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
        }
    }
}
