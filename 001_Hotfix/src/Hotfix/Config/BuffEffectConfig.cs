/*
 * Defines a record holding an int array of base effect types, plus an empty category type over it.
 * Init reads a length-prefixed record with tag 0 for Id and tag 1 for baseEffects. It uses the
 * same rising-tag order and end checks as the other config records.
 */
using System;

namespace Hotfix.Config
{
    [Config]
    public class BuffEffectConfigCategory: ACategory<BuffEffectConfig>
	{
    }
    public  class BuffEffectConfig : IConfig
    {
        /// <summary>
		/// 要执行的基本效果指令集类型
		/// </summary>
		public int[] baseEffects;
        
        public int Id { get; set; }

        public void Init(byte[] data, ref int position)
        {
            int sibling = ByteHelper.ReadInt(data, ref position);
            int end = position + sibling;
            if(position >= end) return;
            byte index = ByteHelper.ReadByte(data, ref position);
            if (index == 0) //tag:0 field:Id
            {
                this.Id = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name);
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 1) //tag:1 field:baseEffects
            {
                this.baseEffects = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "baseEffects" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            // Throws when a repeated tag, or a tag other than 0 or 1, leaves bytes unread in the
            // record.
            if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
        }
    }
}
