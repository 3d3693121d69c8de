/*
 * Encodes and decodes battle reports and mail with Google.Protobuf's CodedOutputStream and
 * CodedInputStream. Each class keeps plain fields behind properties. WriteTo emits only
 * non-default values in field-number order, CalculateSize predicts the same byte count, and
 * MergeFrom reads tags back into the fields. The types nest: PlayerReport_DBComponent holds
 * ReportInfo entries, each ReportInfo holds up to two ReportCamp messages, each camp holds
 * ReportMember entries, and each member holds ReportSoldier entries; Mail wraps one MailInfo.
 * Every Parser builds instances through MessagePool.Instance.Fetch, and Disposer returns every
 * serialized field to its default.
 */
using Google.Protobuf;

namespace Data
{
    //士兵战报
    public class ReportSoldier : IMessage
    {

        /// <summary>
        /// Shared parser for soldiers. Its factory takes instances from MessagePool.Instance.Fetch
        /// rather than calling the constructor. ReportMember's soldier codec uses this parser for
        /// every soldier it decodes, so nested soldiers come from the pool too.
        /// </summary>
        public static Google.Protobuf.MessageParser<Data.ReportSoldier> Parser
        {
            get
            {
                return _parser;
            }
        }

        public int Count
        {
            get { return count_; }
            set
            {
                count_ = value;
            }
        }

        public int Kill
        {
            get { return kill_; }
            set
            {
                kill_ = value;
            }
        }

        public int Sb
        {
            get { return sb_; }
            set
            {
                sb_ = value;
            }
        }

        public int Loss
        {
            get { return loss_; }
            set
            {
                loss_ = value;
            }
        }

        public long Gx
        {
            get { return gx_; }
            set
            {
                gx_ = value;
            }
        }

        public long KillPower
        {
            get { return killPower_; }
            set
            {
                killPower_ = value;
            }
        }

        public long LossPower
        {
            get { return lossPower_; }
            set
            {
                lossPower_ = value;
            }
        }

        public int Life
        {
            get { return life_; }
            set
            {
                life_ = value;
            }
        }

        public int Cid
        {
            get { return cid_; }
            set
            {
                cid_ = value;
            }
        }

        //属性与属性值
        public Google.Protobuf.Collections.RepeatedField<int> Attrs
        {
            get { return attrs_; }
            set
            {
                attrs_ = value;
            }
        }

        /// <summary>
        /// Writes fields 2 through 10 in number order. Each is a one-byte tag (field number times
        /// 8, wire type 0) followed by a varint, and any field equal to zero is skipped. An
        /// all-zero soldier with no attrs therefore encodes to zero bytes, and Kill = 5 emits the
        /// tag 24 followed by the byte 5.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (Count != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(Count);
            }
            if (Kill != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(Kill);
            }
            if (Sb != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(Sb);
            }
            if (Loss != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt32(Loss);
            }
            if (Gx != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt64(Gx);
            }
            if (KillPower != 0L)
            {
                output.WriteRawTag(56);
                output.WriteInt64(KillPower);
            }
            if (LossPower != 0L)
            {
                output.WriteRawTag(64);
                output.WriteInt64(LossPower);
            }
            if (Life != 0)
            {
                output.WriteRawTag(72);
                output.WriteInt32(Life);
            }
            if (Cid != 0)
            {
                output.WriteRawTag(80);
                output.WriteInt32(Cid);
            }
            // Attrs comes last as field 11. Its codec tag 90 is length-delimited, so the whole
            // list goes out packed under one tag and one length prefix, and an empty list writes
            // nothing.
            attrs_.WriteTo(output, _repeated_attrs_codec);
        }

        /// <summary>
        /// Mirrors WriteTo field by field: every present scalar costs one tag byte plus its varint
        /// length. For example, Count = 300 needs two varint bytes and adds 3. A negative int32 is
        /// sign-extended to ten varint bytes, so Count = -1 adds 11. Any field added to WriteTo has
        /// to be added here under the same condition, or enclosing length prefixes will be wrong.
        /// </summary>
        public int CalculateSize()
        {
            int num = 0;
            if (Count != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Count);
            }
            if (Kill != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Kill);
            }
            if (Sb != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Sb);
            }
            if (Loss != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Loss);
            }
            if (Gx != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(Gx);
            }
            if (KillPower != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(KillPower);
            }
            if (LossPower != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(LossPower);
            }
            if (Life != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Life);
            }
            if (Cid != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Cid);
            }
            // The codec's size for the packed list includes its tag and length prefix, computed
            // the same way the codec writes it in WriteTo.
            num += attrs_.CalculateSize(_repeated_attrs_codec);
            return num;
        }

        /// <summary>
        /// Resets every scalar to zero and empties attrs_ in place, keeping the same list object,
        /// so the soldier encodes to nothing until new values are set.
        /// </summary>
        public void Disposer()
        {
            count_ = 0;
            kill_ = 0;
            sb_ = 0;
            loss_ = 0;
            gx_ = 0;
            killPower_ = 0L;
            lossPower_ = 0L;
            life_ = 0;
            cid_ = 0;
            attrs_.Clear();
        }

        /// <summary>
        /// Loops until ReadTag returns 0, which happens at the end of the input or at the length
        /// limit of an enclosing message. Each tag selects one field, and a scalar seen twice keeps
        /// the later value. Tag 8 (field 1) and any other unmatched tag fall through to
        /// SkipLastField.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint num;
            while ((num = input.ReadTag()) != 0u)
            {
                if (num != 16u)
                {
                    if (num != 24u)
                    {
                        if (num != 32u)
                        {
                            if (num != 40u)
                            {
                                if (num != 48u)
                                {
                                    if (num != 56u)
                                    {
                                        if (num != 64u)
                                        {
                                            if (num != 72u)
                                            {
                                                if (num != 80u)
                                                {
                                                    // Accepts both 88 (field 11 as individual varints)
                                                    // and 90 (field 11 packed). AddEntriesFrom appends
                                                    // either form to attrs_, so values are added to
                                                    // whatever the list already holds rather than
                                                    // replacing it.
                                                    if (num != 88u && num != 90u)
                                                    {
                                                        input.SkipLastField();
                                                    }
                                                    else
                                                    {
                                                        attrs_.AddEntriesFrom(input, _repeated_attrs_codec);
                                                    }
                                                }
                                                else
                                                {
                                                    Cid = input.ReadInt32();
                                                }
                                            }
                                            else
                                            {
                                                Life = input.ReadInt32();
                                            }
                                        }
                                        else
                                        {
                                            LossPower = input.ReadInt64();
                                        }
                                    }
                                    else
                                    {
                                        KillPower = input.ReadInt64();
                                    }
                                }
                                else
                                {
                                    Gx = input.ReadInt64();
                                }
                            }
                            else
                            {
                                Loss = input.ReadInt32();
                            }
                        }
                        else
                        {
                            Sb = input.ReadInt32();
                        }
                    }
                    else
                    {
                        Kill = input.ReadInt32();
                    }
                }
                else
                {
                    Count = input.ReadInt32();
                }
            }
        }

        public ReportSoldier()
		{

		}

		/// <summary>
		/// Backing field for Parser; the lambda runs once per parsed soldier and casts the pool's
		/// returned object to ReportSoldier.
		/// </summary>
		private static readonly MessageParser<ReportSoldier> _parser = new MessageParser<ReportSoldier>(() => (ReportSoldier)MessagePool.Instance.Fetch(typeof(ReportSoldier)));

        private int count_;

        private int kill_;

        private int sb_;

        private int loss_;

        private long gx_;

        private long killPower_;

        private long lossPower_;

        private int life_;

        private int cid_;

        private Google.Protobuf.Collections.RepeatedField<int> attrs_ = new Google.Protobuf.Collections.RepeatedField<int>();

        /// <summary>
        /// Tag 90 is (11 &lt;&lt; 3) | 2, the length-delimited form, which is why WriteTo packs the
        /// list; MergeFrom still reads the unpacked form too.
        /// </summary>
        private static readonly FieldCodec<int> _repeated_attrs_codec = FieldCodec.ForInt32(90u);
    }


    //成员战报
    public class ReportMember : IMessage
    {

        /// <summary>
        /// Pooled parser for members. ReportCamp's member codec uses it for each member read from a
        /// camp's field 9.
        /// </summary>
        public static Google.Protobuf.MessageParser<Data.ReportMember> Parser
        {
            get
            {
                return _parser;
            }
        }

        //士兵组
        public Google.Protobuf.Collections.RepeatedField<ReportSoldier> Soldiers
        {
            get { return soldiers_; }
            set
            {
                soldiers_ = value;
            }
        }

        public long PlayerId
        {
            get { return playerId_; }
            set
            {
                playerId_ = value;
            }
        }

        public string Name
        {
            get { return name_; }
            set
            {
                // Null is turned into an empty string, so WriteTo and CalculateSize can read
                // name_.Length without a null check. An empty name is then left out of the
                // encoding.
                name_ = value == null ? string.Empty : value;
            }
        }

        //目前仅使用模版Id
        public Google.Protobuf.Collections.RepeatedField<BattleHeroInfo> Heroes
        {
            get { return heroes_; }
            set
            {
                heroes_ = value;
            }
        }

        //战场总队Id
        public long FieldObjId
        {
            get { return fieldObjId_; }
            set
            {
                fieldObjId_ = value;
            }
        }

        public int Posx
        {
            get { return posx_; }
            set
            {
                posx_ = value;
            }
        }

        public int Posz
        {
            get { return posz_; }
            set
            {
                posz_ = value;
            }
        }

        public bool Main
        {
            get { return main_; }
            set
            {
                main_ = value;
            }
        }

        public int LevelId
        {
            get { return levelId_; }
            set
            {
                levelId_ = value;
            }
        }

        /// <summary>
        /// Emits the fields in number order. Soldiers go first as field 1, each a separate tag-10,
        /// length, body record, followed by player id and name. Heroes follow as field 4 (tag 34),
        /// then the scalars for fields 5 to 9. Zero, false and empty values are omitted, and empty
        /// lists write nothing.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            soldiers_.WriteTo(output, _repeated_soldiers_codec);
            if (PlayerId != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(PlayerId);
            }
            if (name_.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Name);
            }
            heroes_.WriteTo(output, _repeated_heroes_codec);
            if (FieldObjId != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt64(FieldObjId);
            }
            if (Posx != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(Posx);
            }
            if (Posz != 0)
            {
                output.WriteRawTag(56);
                output.WriteInt32(Posz);
            }
            // Main is written only when true, as tag 64 followed by the single byte 1.
            if (Main)
            {
                output.WriteRawTag(64);
                output.WriteBool(Main);
            }
            if (LevelId != 0)
            {
                output.WriteRawTag(72);
                output.WriteInt32(LevelId);
            }
        }

        /// <summary>
        /// Has to agree with WriteTo. List sizes come from the same codecs, so each soldier counts
        /// its tag byte, its length varint and its own CalculateSize.
        /// </summary>
        public int CalculateSize()
        {
            int num = 0;
            num += soldiers_.CalculateSize(_repeated_soldiers_codec);
            if (PlayerId != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(PlayerId);
            }
            if (name_.Length != 0)
            {
                num += 1 + CodedOutputStream.ComputeStringSize(Name);
            }
            num += heroes_.CalculateSize(_repeated_heroes_codec);
            if (FieldObjId != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(FieldObjId);
            }
            if (Posx != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Posx);
            }
            if (Posz != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Posz);
            }
            if (Main)
            {
                // A true bool always costs one tag byte and one value byte, hence the fixed 2.
                num += 1 + 1;
            }
            if (LevelId != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(LevelId);
            }
            return num;
        }

        /// <summary>
        /// Resets scalars and clears both lists. Clear only removes the ReportSoldier and
        /// BattleHeroInfo references; this method does not pass them to MessagePool.
        /// </summary>
        public void Disposer()
        {
            soldiers_.Clear();
            playerId_ = 0L;
            name_ = "";
			heroes_.Clear();
            fieldObjId_ = 0L;
            posx_ = 0;
            posz_ = 0;
            main_ = false;
            levelId_ = 0;
        }

        /// <summary>
        /// Tag 10 appends a soldier and tag 34 appends a hero, each decoded by its codec's parser.
        /// Tag 26 reads the UTF-8 name through the Name setter. Any other tag is skipped, including
        /// a listed field number arriving with a different wire type, such as field 2 as tag 18.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint num;
            while ((num = input.ReadTag()) != 0u)
            {
                if (num != 10u)
                {
                    if (num != 16u)
                    {
                        if (num != 26u)
                        {
                            if (num != 34u)
                            {
                                if (num != 40u)
                                {
                                    if (num != 48u)
                                    {
                                        if (num != 56u)
                                        {
                                            if (num != 64u)
                                            {
                                                if (num != 72u)
                                                {
                                                    input.SkipLastField();
                                                }
                                                else
                                                {
                                                    LevelId = input.ReadInt32();
                                                }
                                            }
                                            else
                                            {
                                                Main = input.ReadBool();
                                            }
                                        }
                                        else
                                        {
                                            Posz = input.ReadInt32();
                                        }
                                    }
                                    else
                                    {
                                        Posx = input.ReadInt32();
                                    }
                                }
                                else
                                {
                                    FieldObjId = input.ReadInt64();
                                }
                            }
                            else
                            {
                                // Reads one length-delimited BattleHeroInfo per tag 34 and appends
                                // it. Merging twice adds more heroes instead of replacing the
                                // list.
                                heroes_.AddEntriesFrom(input, _repeated_heroes_codec);
                            }
                        }
                        else
                        {
                            Name = input.ReadString();
                        }
                    }
                    else
                    {
                        PlayerId = input.ReadInt64();
                    }
                }
                else
                {
                    soldiers_.AddEntriesFrom(input, _repeated_soldiers_codec);
                }
            }
        }

        public ReportMember()
		{

		}

		private static readonly MessageParser<ReportMember> _parser = new MessageParser<ReportMember>(() => (ReportMember)MessagePool.Instance.Fetch(typeof(ReportMember)));

        /// <summary>
        /// Tag 10 is field 1 with wire type 2. ForMessage uses ReportSoldier.Parser, so soldiers
        /// decoded into soldiers_ are fetched from MessagePool.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<ReportSoldier> _repeated_soldiers_codec = Google.Protobuf.FieldCodec.ForMessage(10u, Data.ReportSoldier.Parser);

        private Google.Protobuf.Collections.RepeatedField<ReportSoldier> soldiers_ = new Google.Protobuf.Collections.RepeatedField<ReportSoldier>();

        /// <summary>
        /// Tag 34 is field 4, length-delimited; decoded heroes are created by
        /// BattleHeroInfo.Parser.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<BattleHeroInfo> _repeated_heroes_codec = Google.Protobuf.FieldCodec.ForMessage(34u, BattleHeroInfo.Parser);

        private long playerId_;

        /// <summary>
        /// Starts as an empty string rather than null, matching the rule the Name setter keeps.
        /// </summary>
        private string name_ = "";

        private Google.Protobuf.Collections.RepeatedField<BattleHeroInfo> heroes_ = new Google.Protobuf.Collections.RepeatedField<BattleHeroInfo>();

        private long fieldObjId_;

        private int posx_;

        private int posz_;

        private bool main_;

        private int levelId_;
    }


    //阵营战报
    public class ReportCamp : IMessage
    {

        /// <summary>
        /// Pooled parser for camps. ReportInfo.MergeFrom does not use it: that method creates its
        /// camps with new before reading into them.
        /// </summary>
        public static Google.Protobuf.MessageParser<Data.ReportCamp> Parser
        {
            get
            {
                return _parser;
            }
        }

		//阵营总人数
		public int Count
        {
            get { return count_; }
            set
            {
                count_ = value;
            }
        }

        //阵营总战力
        public long Power
        {
            get { return power_; }
            set
            {
                power_ = value;
            }
        }

        //阵营总损失人数(将军死亡不计入阵亡人数)
        public int Loss
        {
            get { return loss_; }
            set
            {
                loss_ = value;
            }
        }

        //阵营总伤兵人数(将军伤兵不计入阵亡人数)
        public int Sbcount
        {
            get { return sbcount_; }
            set
            {
                sbcount_ = value;
            }
        }

        public int Life
        {
            get { return life_; }
            set
            {
                life_ = value;
            }
        }

        public int Trap
        {
            get { return trap_; }
            set
            {
                trap_ = value;
            }
        }

        public int DieToSb
        {
            get { return dieToSb_; }
            set
            {
                dieToSb_ = value;
            }
        }

        public int SbToLife
        {
            get { return sbToLife_; }
            set
            {
                sbToLife_ = value;
            }
        }

        //玩家成员列表
        public Google.Protobuf.Collections.RepeatedField<ReportMember> Members
        {
            get { return members_; }
            set
            {
                members_ = value;
            }
        }

        public int Camp
        {
            get { return camp_; }
            set
            {
                camp_ = value;
            }
        }

        //阵营总损失兵力(将军死亡不计入阵亡兵力)
        public long LossPower
        {
            get { return lossPower_; }
            set
            {
                lossPower_ = value;
            }
        }

        /// <summary>
        /// Writes fields 1 to 8 as varints, then members as field 9 with one tag-74 record per
        /// ReportMember. Camp (field 10) and LossPower (field 11) follow. Zeros and an empty member
        /// list produce no bytes.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (Count != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(Count);
            }
            if (Power != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(Power);
            }
            if (Loss != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(Loss);
            }
            if (Sbcount != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(Sbcount);
            }
            if (Life != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt32(Life);
            }
            if (Trap != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(Trap);
            }
            if (DieToSb != 0)
            {
                output.WriteRawTag(56);
                output.WriteInt32(DieToSb);
            }
            if (SbToLife != 0)
            {
                output.WriteRawTag(64);
                output.WriteInt32(SbToLife);
            }
            members_.WriteTo(output, _repeated_members_codec);
            if (Camp != 0)
            {
                output.WriteRawTag(80);
                output.WriteInt32(Camp);
            }
            // The int literal 0 is promoted to long here, so this test matches CalculateSize's 0L
            // check.
            if (LossPower != 0)
            {
                output.WriteRawTag(88);
                output.WriteInt64(LossPower);
            }
        }

        /// <summary>
        /// Each member adds its tag byte, a length varint and its own CalculateSize, which in turn
        /// sums its soldiers. Sizing a camp therefore walks the whole member and soldier tree.
        /// </summary>
        public int CalculateSize()
        {
            int num = 0;
            if (Count != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Count);
            }
            if (Power != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(Power);
            }
            if (Loss != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Loss);
            }
            if (Sbcount != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Sbcount);
            }
            if (Life != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Life);
            }
            if (Trap != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Trap);
            }
            if (DieToSb != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(DieToSb);
            }
            if (SbToLife != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(SbToLife);
            }
            num += members_.CalculateSize(_repeated_members_codec);
            if (Camp != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Camp);
            }
            if (LossPower != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(LossPower);
            }
            return num;
        }

        /// <summary>
        /// Resets all scalars and empties members_ in place. Members removed this way are not
        /// handed to MessagePool here.
        /// </summary>
        public void Disposer()
        {
			count_ = 0;
			power_ = 0L;
			loss_ = 0;
			sbcount_ = 0;
			life_ = 0;
			trap_ = 0;
			dieToSb_ = 0;
			sbToLife_ = 0;
			members_.Clear();
			camp_ = 0;
            lossPower_ = 0L;
        }

        /// <summary>
        /// Fields 1 to 8 and field 10 are read as int32 or int64 varints, and field 11 as an int64.
        /// Tag 74 (field 9) appends one ReportMember per occurrence. Tag 72, which is field 9 sent
        /// as a varint, matches nothing and is skipped.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint num;
            while ((num = input.ReadTag()) != 0u)
            {
                if (num != 8u)
                {
                    if (num != 16u)
                    {
                        if (num != 24u)
                        {
                            if (num != 32u)
                            {
                                if (num != 40u)
                                {
                                    if (num != 48u)
                                    {
                                        if (num != 56u)
                                        {
                                            if (num != 64u)
                                            {
                                                if (num != 74u)
                                                {
                                                    if (num != 80u)
                                                    {
                                                        if (num != 88u)
                                                        {
                                                            input.SkipLastField();
                                                        }
                                                        else
                                                        {
                                                            LossPower = input.ReadInt64();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Camp = input.ReadInt32();
                                                    }
                                                }
                                                else
                                                {
                                                    members_.AddEntriesFrom(input, _repeated_members_codec);
                                                }
                                            }
                                            else
                                            {
                                                SbToLife = input.ReadInt32();
                                            }
                                        }
                                        else
                                        {
                                            DieToSb = input.ReadInt32();
                                        }
                                    }
                                    else
                                    {
                                        Trap = input.ReadInt32();
                                    }
                                }
                                else
                                {
                                    Life = input.ReadInt32();
                                }
                            }
                            else
                            {
                                Sbcount = input.ReadInt32();
                            }
                        }
                        else
                        {
                            Loss = input.ReadInt32();
                        }
                    }
                    else
                    {
                        Power = input.ReadInt64();
                    }
                }
                else
                {
                    Count = input.ReadInt32();
                }
            }
        }

        public ReportCamp()
		{

		}

		private static readonly MessageParser<ReportCamp> _parser = new MessageParser<ReportCamp>(() => (ReportCamp)MessagePool.Instance.Fetch(typeof(ReportCamp)));

        /// <summary>
        /// Tag 74 is 9 * 8 + 2, length-delimited. Members are created by ReportMember.Parser and so
        /// come from MessagePool.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<ReportMember> _repeated_members_codec = Google.Protobuf.FieldCodec.ForMessage(74u, Data.ReportMember.Parser);

        private int count_;

        private long power_;

        private int loss_;

        private int sbcount_;

        private int life_;

        private int trap_;

        private int dieToSb_;

        private int sbToLife_;

        private Google.Protobuf.Collections.RepeatedField<ReportMember> members_ = new Google.Protobuf.Collections.RepeatedField<ReportMember>();

        private int camp_;

        private long lossPower_;
    }


    /// <summary>
    /// 战报
    /// </summary>
    public class ReportInfo : IMessage
    {
        /// <summary>
        /// Pooled parser for reports. PlayerReport_DBComponent's codec uses it for every report it
        /// decodes.
        /// </summary>
        public static Google.Protobuf.MessageParser<Data.ReportInfo> Parser
        {
            get
            {
                return _parser;
            }
        }

        public ReportCamp Camp1
        {
            get { return camp1_; }
            set
            {
                camp1_ = value;
            }
        }

        public ReportCamp Camp2
        {
            get { return camp2_; }
            set
            {
                camp2_ = value;
            }
        }

        //掉落道具 玩法故事结算使用
        public Google.Protobuf.Collections.RepeatedField<int> Items
        {
            get { return items_; }
            set
            {
                items_ = value;
            }
        }

        //战报Id 在查看战报和战报申请时使用
        public long Id
        {
            get { return id_; }
            set
            {
                id_ = value;
            }
        }

        //战斗赢家
        public int Winner
        {
            get { return winner_; }
            set
            {
                winner_ = value;
            }
        }

        //战斗类型 战报查看使用
        public BattleType BattleType
        {
            get { return battleType_; }
            set
            {
                battleType_ = value;
            }
        }

        //战斗开始时间
        public long Time
        {
            get { return time_; }
            set
            {
                time_ = value;
            }
        }

        //战报类型
        public ReportType ReportType
        {
            get { return reportType_; }
            set
            {
                reportType_ = value;
            }
        }

        /// <summary>
        /// Each camp is written only when non-null, as a tag byte, a length prefix taken from the
        /// camp's CalculateSize, and the camp's bytes. A null camp is left out, and when decoding,
        /// that camp stays null.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (camp1_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Camp1);
            }
            if (camp2_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Camp2);
            }
            // Items is field 3. The codec tag 26 writes the list packed under one tag, and an
            // empty list writes nothing.
            items_.WriteTo(output, _repeated_items_codec);
            if (Id != 0L)
            {
                output.WriteRawTag(32);
                output.WriteInt64(Id);
            }
            if (Winner != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt32(Winner);
            }
            // Enums are tested and written by their integer value, and one whose integer is 0 is
            // omitted. A negative enum value is written as a ten-byte varint, like any negative
            // int32.
            if ((int)BattleType != 0)
            {
                output.WriteRawTag(48);
                output.WriteEnum((int)BattleType);
            }
            if (Time != 0L)
            {
                output.WriteRawTag(56);
                output.WriteInt64(Time);
            }
            // ReportType is field 9 (tag 72); no field 8 is written, and MergeFrom skips tag 64 if
            // it appears.
            if ((int)ReportType != 0)
            {
                output.WriteRawTag(72);
                output.WriteEnum((int)ReportType);
            }
        }

        /// <summary>
        /// ComputeMessageSize adds the camp's length-prefix varint to its CalculateSize. With the
        /// tag byte, a 200-byte camp costs 1 + 2 + 200 = 203.
        /// </summary>
        public int CalculateSize()
        {
            int num = 0;
            if (camp1_ != null)
            {
                num += 1 + CodedOutputStream.ComputeMessageSize(Camp1);
            }
            if (camp2_ != null)
            {
                num += 1 + CodedOutputStream.ComputeMessageSize(Camp2);
            }
            num += items_.CalculateSize(_repeated_items_codec);
            if (Id != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(Id);
            }
            if (Winner != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Winner);
            }
            if ((int)BattleType != 0)
            {
                num += 1 + CodedOutputStream.ComputeEnumSize((int)BattleType);
            }
            if (Time != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(Time);
            }
            if ((int)ReportType != 0)
            {
                num += 1 + CodedOutputStream.ComputeEnumSize((int)ReportType);
            }
            return num;
        }

        /// <summary>
        /// Hands each non-null camp to MessagePool.Instance.Recycle, then drops the reference, so a
        /// later MergeFrom starts with null camps and builds new ones. The isSelect field is not
        /// part of the encoding, and none of these methods writes, reads or resets it.
        /// </summary>
        public void Disposer()
        {
            if(camp1_ != null)
            {
                MessagePool.Instance.Recycle(camp1_);
            }
			camp1_ = null;
            if(camp2_ != null)
            {
                MessagePool.Instance.Recycle(camp2_);
            }
			camp2_ = null;
			items_.Clear();
			id_ = 0L;
			winner_ = 0;
            battleType_ = BattleType.None;
            time_ = 0L;
            reportType_ = ReportType.None;
        }

        /// <summary>
        /// Fields 1 and 2 merge into the existing camp when one is present, creating it with new
        /// only when null. A camp that occurs twice in the input therefore accumulates members
        /// rather than being replaced. Tags 24 and 26 both feed items_, in unpacked and packed
        /// form.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint num;
            while ((num = input.ReadTag()) != 0u)
            {
                if (num != 10u)
                {
                    if (num != 18u)
                    {
                        if (num != 24u && num != 26u)
                        {
							if (num != 32u)
							{
								if (num != 40u)
								{
									if (num != 48u)
									{
										if (num != 56u)
										{
											if (num != 72u)
											{
												input.SkipLastField();
											}
											else
											{
												// The integer read is cast straight to ReportType
												// without checking that it names a declared member,
												// so any value on the wire is kept as-is.
												reportType_ = (ReportType)input.ReadEnum();
											}
										}
										else
										{
											Time = input.ReadInt64();
										}
									}
									else
									{
										battleType_ = (BattleType)input.ReadEnum();
									}
								}
								else
								{
                                    Winner = input.ReadInt32();
								}
							}
							else
							{
                                Id = input.ReadInt64();
							}
                        }
                        else
                        {
                        	
                            // AddEntriesFrom handles both the packed (26) and the unpacked (24)
                            // form and appends to the existing items.
                            items_.AddEntriesFrom(input, _repeated_items_codec);
                        }
                    }
                    else
                    {
                    	if (camp2_ == null)
						{
							camp2_ = new ReportCamp();
						}
                        // ReadMessage reads a length prefix, limits the stream to that many bytes
                        // and runs camp2_.MergeFrom. The camp's tag loop then ends at that limit
                        // instead of consuming the rest of the report.
                        input.ReadMessage(camp2_);
                    }
                }
                else
                {
                	if (camp1_ == null)
					{
						camp1_ = new ReportCamp();
					}
                    input.ReadMessage(camp1_);
                }
            }
        }

        public ReportInfo()
		{

		}

		private static readonly MessageParser<ReportInfo> _parser = new MessageParser<ReportInfo>(() => (ReportInfo)MessagePool.Instance.Fetch(typeof(ReportInfo)));

        /// <summary>
        /// Tag 26 is field 3 length-delimited, the packed form used by WriteTo.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<int> _repeated_items_codec = Google.Protobuf.FieldCodec.ForInt32(26u);

        private ReportCamp camp1_;

        private ReportCamp camp2_;

        private Google.Protobuf.Collections.RepeatedField<int> items_ = new Google.Protobuf.Collections.RepeatedField<int>();

        private long id_;

        private int winner_;

        private BattleType battleType_;

        private long time_;

        private ReportType reportType_;

        //是否多选可操作
        public bool isSelect;
    }

    /// <summary>
    /// 玩家战报数据库信息
    /// </summary>
    public class PlayerReport_DBComponent : IMessage
    {

        /// <summary>
        /// Holds a player's reports as a single repeated message field. Every method here delegates
        /// to reports_ with the tag-10 codec.
        /// </summary>
        public static Google.Protobuf.MessageParser<PlayerReport_DBComponent> Parser
        {
            get
            {
                return _parser;
            }
        }

        public Google.Protobuf.Collections.RepeatedField<ReportInfo> Reports
        {
            get { return reports_; }
            set
            {
                reports_ = value;
            }
        }

        /// <summary>
        /// Each report is written as its own tag 10, length, body record in list order; an empty
        /// list writes nothing.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            reports_.WriteTo(output, _repeated_reports_codec);
        }

        public int CalculateSize()
        {
            // The sum over reports of tag byte, length varint and each report's CalculateSize.
            // That size descends through camps, members and soldiers.
            return 0 + reports_.CalculateSize(_repeated_reports_codec);
        }

        public void Disposer()
        {
            // Empties the list; the ReportInfo objects it held are not passed to MessagePool here.
            reports_.Clear();
        }

        /// <summary>
        /// Appends one ReportInfo per tag 10, each created by ReportInfo.Parser, so merging twice
        /// concatenates the lists. Any other tag is skipped.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint num;
            while ((num = input.ReadTag()) != 0u)
            {
                if (num != 10u)
                {
                    input.SkipLastField();
                }
                else
                {
                    reports_.AddEntriesFrom(input, _repeated_reports_codec);
                }
            }
        }

        public PlayerReport_DBComponent()
		{

		}

		private static readonly MessageParser<PlayerReport_DBComponent> _parser = new MessageParser<PlayerReport_DBComponent>(() => (PlayerReport_DBComponent)MessagePool.Instance.Fetch(typeof(PlayerReport_DBComponent)));

        private static readonly Google.Protobuf.FieldCodec<ReportInfo> _repeated_reports_codec = Google.Protobuf.FieldCodec.ForMessage(10u, Data.ReportInfo.Parser);

        private Google.Protobuf.Collections.RepeatedField<ReportInfo> reports_ = new Google.Protobuf.Collections.RepeatedField<ReportInfo>();
    }


    /// <summary>
    /// 邮件
    /// </summary>
    public class Mail : IMessage
    {

        /// <summary>
        /// Pooled parser for mail entries.
        /// </summary>
        public static Google.Protobuf.MessageParser<Data.Mail> Parser
        {
            get
            {
                return _parser;
            }
        }

        /// <summary>
        /// 邮件状态
        /// </summary>
        public MailState State
        {
            get { return state_; }
            set
            {
                state_ = value;
            }
        }

        public MailInfo Info
        {
            get { return info_; }
            set
            {
                info_ = value;
            }
        }

        /// <summary>
        /// State is field 1 as an enum varint, left out when its integer value is 0. Info is field
        /// 2, a length-delimited MailInfo, left out when null.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if ((int)State != 0)
            {
                output.WriteRawTag(8);
                output.WriteEnum((int)State);
            }
            if (info_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Info);
            }
        }

        public int CalculateSize()
        {
            int num = 0;
            if ((int)State != 0)
            {
                num += 1 + CodedOutputStream.ComputeEnumSize((int)State);
            }
            if (info_ != null)
            {
                // One tag byte plus the MailInfo's length-prefix varint and body size, matching
                // what WriteMessage emits.
                num += 1 + CodedOutputStream.ComputeMessageSize(Info);
            }
            return num;
        }

        /// <summary>
        /// Hands the MailInfo to MessagePool before clearing the reference, then sets State back to
        /// MailState.None.
        /// </summary>
        public void Disposer()
        {
            if(info_ != null)
            {
                MessagePool.Instance.Recycle(info_);
            }
			info_ = null;
            state_ = MailState.None;
        }

        /// <summary>
        /// Tag 8 overwrites State, while each tag 18 merges into the same MailInfo, created with
        /// new only when info_ is null. Other tags are skipped.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint num;
            while ((num = input.ReadTag()) != 0u)
            {
                if (num != 8u)
                {
                    if (num != 18u)
                    {
                        input.SkipLastField();
                    }
                    else
                    {
                    	if (info_ == null)
						{
							info_ = new MailInfo();
						}
                        input.ReadMessage(info_);
                    }
                }
                else
                {
                    state_ = (MailState)input.ReadEnum();
                }
            }
        }

        public Mail()
		{

		}

		/// <summary>
		/// Backing field for Parser; the lambda casts the object from MessagePool.Instance.Fetch to
		/// Mail.
		/// </summary>
		private static readonly MessageParser<Mail> _parser = new MessageParser<Mail>(() => (Mail)MessagePool.Instance.Fetch(typeof(Mail)));

        private MailState state_;

        private MailInfo info_;
    }
}
