/*
 * Holds one buff definition and fills it from one length-prefixed record in a binary config
 * buffer. Init first reads the record length, then walks tags 0 through 35 in rising order. Each
 * matching block reads one value into its field, then does one of three things: it stops if the
 * record end was reached exactly, throws if the value ran past the end, or reads the next tag
 * byte. A record may skip tags, and their fields are left untouched. A tag may not repeat or go
 * back to a lower number, because only later blocks are tested. Any bytes left unread after an
 * unmatched tag also raise an exception naming the type.
 */
using System;

namespace Hotfix.Config
{
    /// <summary>
    /// All fields are public, and within this class only Init assigns them. The existing Chinese
    /// comments give each field's game meaning. The tag each field is read from is noted beside its
    /// block in Init.
    /// </summary>
    public  class BuffConfig: IConfig
	{
        /// <summary>
		/// 目标 1选择攻击者 2选自己 3地图格子目标
		/// </summary>
		public int SelectTarget;

        /// <summary>
        /// 目标兵种限制 1-20行营 <= x <= 21-42敌营 
        /// </summary>
        public int[] TargetCategory;

        /// <summary>
        /// 触发阶段 具体意义请参看代码
        /// </summary>
        public int TriggerPhase;

        /// <summary>
        /// 1可叠加 可覆盖 效果时间刷新 2可叠加 不可覆盖 效果时间独立 3不可叠加 覆盖刷新 4不可叠加 不可覆盖 效果时间独立
        /// </summary>
        public int Overlay;

        /// <summary>
        /// 概率[0-100]
        /// </summary>
        public int[] HitProbability;

        /// <summary>
        /// 是否是debuff
        /// </summary>
        public bool isDebuff;

        /// <summary>
        /// 最大叠加层数
        /// </summary>
        public int MaxOverlayLayer;

        /// <summary>
        /// buff附带的能力
        /// </summary>
        public int Ability;

        /// <summary>
        /// 能力[0]:CD(秒表示) 0表示无CD
        /// </summary>
        public int[] AbilityCD;

        /// <summary>
        /// 能力[1]:限制
        /// </summary>
        public int[] AbilityLimit;

        /// <summary>
        /// 能力[2]:参数
        /// </summary>
        public int[] AbilityParam;

        /// <summary>
        /// Read from tag 12 as an int array, between AbilityParam (tag 11) and IsEndBySkillEnd (tag
        /// 13). On a new object it stays null when the record skips tag 12.
        /// </summary>
        public int[] AbilityParam2;
        
        /// <summary>
		/// 是否技能释放完毕后结束
		/// </summary>
		public bool IsEndBySkillEnd;

        /// <summary>
        /// 是否随主人死亡而结束
        /// </summary>
        public bool IsEndByCasterDeath;

        /// <summary>
        /// buff效果持续时间
        /// </summary>
        public int TotalTime;

        /// <summary>
        /// 主角属性枚举 0none 1生命上限 2攻速3移速 4物攻 5魔攻 6 吸血 7减伤 8 即时血量
        /// </summary>
        public int attrType;

        /// <summary>
        /// 间隔时间
        /// </summary>
        public int IntervalTime;

        /// <summary>
        /// 生命恢复的百分比基数
        /// </summary>
        public int[] hpPercent;

        /// <summary>
        /// 攻击力生命恢复的百分比基数
        /// </summary>
        public int[] hpVal;

        /// <summary>
        /// 美术特效ID
        /// </summary>
        public int  FxId;

        /// <summary>
        /// 升级请检查Hotfix.BuffEffect
        /// </summary>
        public int BuffEffect;

        /// <summary>
        /// 目标身上挂载的特效名称(目前是敌人受到增益或伤害时用到，)
        /// </summary>
        public string EffectName;

        /// <summary>
        /// 计算规则
        /// </summary>
        public int[] attrRule;

        /// <summary>
        /// 属性目标1 1生命上限 2攻速3移速 4物攻 5魔攻 6 吸血 7减伤 8 即时血量
        /// </summary>
        public int Attribute1;

        /// <summary>
        /// 属性值
        /// </summary>
        public int[] AttributeValue1;

        /// <summary>
        /// 属性百分比
        /// </summary>
        public int[] AttributePercent1;

        /// <summary>
        /// 属性目标2
        /// </summary>
        public int Attribute2;

        /// <summary>
        /// 属性值
        /// </summary> 
        public int[] AttributeValue2;

        /// <summary>
        /// 属性百分比
        /// </summary>
        public int[] AttributePercent2;

        /// <summary>
        /// 属性目标3
        /// </summary>
        public int Attribute3;

        /// <summary>
        /// 属性值
        /// </summary>
        public int[] AttributeValue3;

        /// <summary>
        /// 属性百分比
        /// </summary>
        public int[] AttributePercent3;

        /// <summary>
        /// 属性目标4
        /// </summary>
        public int Attribute4;

        /// <summary>
        /// 属性值
        /// </summary>
        public int[] AttributeValue4;

        /// <summary>
        /// 属性百分比
        /// </summary>
        public int[] AttributePercent4;
        
        /// <summary>
        /// Filled from tag 0, the first block Init tests. A record holding only an Id is complete,
        /// because Init returns as soon as position reaches the end after this value.
        /// </summary>
        public int Id { get; set; }
        
        /// <summary>
        /// Consumes one record starting at position. On a successful return with a positive length,
        /// position equals the record end, so a caller can call Init again on the next record in
        /// the same buffer. The layout is a length, then pairs of a tag byte and a value whose
        /// reader depends on the field type. Init never resets fields, so a field whose tag is
        /// absent keeps its prior value, which on a fresh object is 0, false or null.
        /// </summary>
        public void Init(byte[] data, ref int position) {
            // Number of bytes of tagged data that follows this length. end is the index just past
            // the record and bounds every check below.
            int sibling = ByteHelper.ReadInt(data, ref position);
            int end = position + sibling;
            // A zero or negative length means an empty record. Nothing more is read, every field
            // keeps its value, and position stays right after the length.
            if(position >= end) return;
            // The first tag byte. The chain of if blocks tests it against 0, 1, 2 and so on in
            // turn, so each block runs at most once per call.
            byte index = ByteHelper.ReadByte(data, ref position);
            // Example: a record holding tags 0, 4 and 15 sets Id, Overlay and TotalTime. Blocks 1
            // to 3 and 5 to 14 see an index that does not match and are passed over, and the run
            // ends in block 15 when position equals end.
            if (index == 0) //tag:0 field:Id
            {
                this.Id = ByteHelper.ReadInt(data, ref position);
                // Reaching end exactly after a value is the normal finish. Returning here also
                // keeps the next tag read from going past the record.
                if(position == end) return;
                // A value that runs past end means the length prefix and the field data disagree.
                // This check for Id reports only the type name; the later checks add the field
                // name.
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name);
                // The next tag is read only when bytes remain, so the following blocks test the
                // tag that comes after Id.
                index = ByteHelper.ReadByte(data, ref position);
            }
            // If tag 0 was absent, index still holds the first tag byte and is tested here. Every
            // later block follows the same pattern.
            if (index == 1) //tag:1 field:SelectTarget
            {
                this.SelectTarget = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "SelectTarget" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 2) //tag:2 field:TargetCategory
            {
                // Array fields such as TargetCategory are read whole by ReadIntArray. The end
                // checks below then catch an array that runs past the record.
                this.TargetCategory = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "TargetCategory" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 3) //tag:3 field:TriggerPhase
            {
                this.TriggerPhase = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "TriggerPhase" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 4) //tag:4 field:Overlay
            {
                this.Overlay = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "Overlay" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            // Probabilities are stored exactly as read. The 0 to 100 range in the field comment is
            // not enforced by Init.
            if (index == 5) //tag:5 field:HitProbability
            {
                this.HitProbability = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "HitProbability" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 6) //tag:6 field:isDebuff
            {
                // ReadBool is used for the three bool fields: isDebuff here, IsEndBySkillEnd at
                // tag 13 and IsEndByCasterDeath at tag 14.
                this.isDebuff = ByteHelper.ReadBool(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "isDebuff" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 7) //tag:7 field:MaxOverlayLayer
            {
                this.MaxOverlayLayer = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "MaxOverlayLayer" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 8) //tag:8 field:Ability
            {
                this.Ability = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "Ability" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 9) //tag:9 field:AbilityCD
            {
                // AbilityCD, AbilityLimit, AbilityParam and AbilityParam2 sit at consecutive tags
                // 9 to 12. Each is an int array read on its own, and Init does not compare their
                // lengths.
                this.AbilityCD = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AbilityCD" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 10) //tag:10 field:AbilityLimit
            {
                this.AbilityLimit = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AbilityLimit" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 11) //tag:11 field:AbilityParam
            {
                this.AbilityParam = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AbilityParam" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 12) //tag:12 field:AbilityParam2
            {
                this.AbilityParam2 = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AbilityParam2" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 13) //tag:13 field:IsEndBySkillEnd
            {
                this.IsEndBySkillEnd = ByteHelper.ReadBool(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "IsEndBySkillEnd" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 14) //tag:14 field:IsEndByCasterDeath
            {
                this.IsEndByCasterDeath = ByteHelper.ReadBool(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "IsEndByCasterDeath" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 15) //tag:15 field:TotalTime
            {
                // TotalTime and IntervalTime (tag 17) are plain ints. Init stores them without
                // relating one to the other.
                this.TotalTime = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "TotalTime" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 16) //tag:16 field:attrType
            {
                this.attrType = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "attrType" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 17) //tag:17 field:IntervalTime
            {
                this.IntervalTime = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "IntervalTime" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 18) //tag:18 field:hpPercent
            {
                this.hpPercent = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "hpPercent" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 19) //tag:19 field:hpVal
            {
                this.hpVal = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "hpVal" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 20) //tag:20 field:FxId
            {
                this.FxId = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "FxId" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 21) //tag:21 field:BuffEffect
            {
                // BuffEffect is stored as a plain int id; nothing here resolves it against another
                // table.
                this.BuffEffect = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "BuffEffect" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 22) //tag:22 field:EffectName
            {
                // EffectName is the only string field in this record and the only one read with
                // ReadUTF8String. It stays null when tag 22 is absent on a new object.
                this.EffectName = ByteHelper.ReadUTF8String(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "EffectName" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 23) //tag:23 field:attrRule
            {
                this.attrRule = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "attrRule" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            // Tags 24 to 35 repeat one pattern four times: an int attribute target, then a value
            // array, then a percent array. AttributeN therefore sits at tag 24 + 3 × (N − 1); for
            // example, Attribute3 is at 24 + 6 = 30 and Attribute4 at 33.
            if (index == 24) //tag:24 field:Attribute1
            {
                this.Attribute1 = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "Attribute1" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 25) //tag:25 field:AttributeValue1
            {
                this.AttributeValue1 = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AttributeValue1" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 26) //tag:26 field:AttributePercent1
            {
                this.AttributePercent1 = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AttributePercent1" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 27) //tag:27 field:Attribute2
            {
                this.Attribute2 = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "Attribute2" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 28) //tag:28 field:AttributeValue2
            {
                this.AttributeValue2 = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AttributeValue2" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 29) //tag:29 field:AttributePercent2
            {
                this.AttributePercent2 = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AttributePercent2" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 30) //tag:30 field:Attribute3
            {
                this.Attribute3 = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "Attribute3" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 31) //tag:31 field:AttributeValue3
            {
                this.AttributeValue3 = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AttributeValue3" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 32) //tag:32 field:AttributePercent3
            {
                this.AttributePercent3 = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AttributePercent3" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 33) //tag:33 field:Attribute4
            {
                this.Attribute4 = ByteHelper.ReadInt(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "Attribute4" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 34) //tag:34 field:AttributeValue4
            {
                this.AttributeValue4 = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AttributeValue4" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            if (index == 35) //tag:35 field:AttributePercent4
            {
                // AttributePercent4 is the last known field. If bytes remain after it, one more
                // tag byte is read, no block can match it, and the final check decides.
                this.AttributePercent4 = ByteHelper.ReadIntArray(data, ref position);
                if(position == end) return;
                if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: "  + "AttributePercent4" );
                index = ByteHelper.ReadByte(data, ref position);
            }
            // Reached when the current tag matched no remaining block, for example a repeated tag,
            // a lower tag after a higher one, or a tag above 35. Any bytes still unread make the
            // record invalid.
            if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
        }
    }
}
