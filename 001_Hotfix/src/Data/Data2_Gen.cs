/*
 * Encodes and decodes the protobuf messages for guild operations: a server-to-client guild
 * refresh, client requests that change guild settings or act on members, tasks, boxes and help
 * awards, and the matching server responses. Every class pairs WriteTo with CalculateSize, and
 * MergeFrom reads the same tags back. Each parser gets its instances from MessagePool instead of
 * constructing them. Disposer returns a pooled instance to its initial state before it is filled
 * again. Proto3 rules hold throughout: a field that is zero, false or empty is not written, and a
 * reader treats a missing field as that default.
 */
namespace Data
{
	/// <summary>
	/// Carries guild changes as lists of guild records, member records, removed member ids, sync
	/// infos and HuZhu entries, plus a delete flag. Fields are numbered 2 through 7. Every list may
	/// be empty, and an empty list adds nothing to the encoded bytes.
	/// </summary>
	public class S2C_RefreshGuildDataMessage : Google.Protobuf.IMessage
	{
		/// <summary>
		/// The factory lambda takes an instance from MessagePool, so ParseFrom may return a reused
		/// object. MergeFrom appends to its lists, so that object has to be cleared by Disposer
		/// first or it keeps entries from an earlier message.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<S2C_RefreshGuildDataMessage> _parser = new Google.Protobuf.MessageParser<S2C_RefreshGuildDataMessage>(() => (S2C_RefreshGuildDataMessage)MessagePool.Instance.Fetch(typeof(S2C_RefreshGuildDataMessage)));
		public static Google.Protobuf.MessageParser<S2C_RefreshGuildDataMessage> Parser => _parser;
		private Google.Protobuf.Collections.RepeatedField<GuildInfo_DBComponent> bases_ = new Google.Protobuf.Collections.RepeatedField<GuildInfo_DBComponent>();
		/// <summary>
		/// Tag 18 is field 2 with wire type 2 (field number shifted left three bits, or'd with the
		/// wire type). Each GuildInfo_DBComponent is written as its own tag, length prefix and
		/// body.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<GuildInfo_DBComponent> _repeated_bases_codec = Google.Protobuf.FieldCodec.ForMessage(18, GuildInfo_DBComponent.Parser);
		public Google.Protobuf.Collections.RepeatedField<GuildInfo_DBComponent> Bases
		{
			get { return bases_; }
			// The setter stores the caller's list object itself, not a copy. Later changes the
			// caller makes to that list show up in this message.
			set { this.bases_ = value; }
		}
		private Google.Protobuf.Collections.RepeatedField<GuildMember_DBComponent> members_ = new Google.Protobuf.Collections.RepeatedField<GuildMember_DBComponent>();
		private static readonly Google.Protobuf.FieldCodec<GuildMember_DBComponent> _repeated_members_codec = Google.Protobuf.FieldCodec.ForMessage(26, GuildMember_DBComponent.Parser);
		public Google.Protobuf.Collections.RepeatedField<GuildMember_DBComponent> Members
		{
			get { return members_; }
			set { this.members_ = value; }
		}
		private Google.Protobuf.Collections.RepeatedField<long> rmMembers_ = new Google.Protobuf.Collections.RepeatedField<long>();
		/// <summary>
		/// Tag 34 is field 4 with wire type 2, so the codec writes all ids packed into one
		/// length-delimited block. For ids 1 and 300 that is tag (1 byte) + length (1) + varints (1
		/// + 2) = 5 bytes.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<long> _repeated_rmMembers_codec = Google.Protobuf.FieldCodec.ForInt64(34);
		public Google.Protobuf.Collections.RepeatedField<long> RmMembers
		{
			get { return rmMembers_; }
			set { this.rmMembers_ = value; }
		}
		/// <summary>
		/// Encoded as field 5 varint (tag 40) only when true. A false value produces no bytes and
		/// reads back as false.
		/// </summary>
		private bool deleteGuild_;
		public bool DeleteGuild
		{
			get { return deleteGuild_; }
			set { this.deleteGuild_ = value; }
		}
		private Google.Protobuf.Collections.RepeatedField<SynInfo> infos_ = new Google.Protobuf.Collections.RepeatedField<SynInfo>();
		private static readonly Google.Protobuf.FieldCodec<SynInfo> _repeated_infos_codec = Google.Protobuf.FieldCodec.ForMessage(50, SynInfo.Parser);
		public Google.Protobuf.Collections.RepeatedField<SynInfo> Infos
		{
			get { return infos_; }
			set { this.infos_ = value; }
		}
		private Google.Protobuf.Collections.RepeatedField<GuildHuZhu> huZhus_ = new Google.Protobuf.Collections.RepeatedField<GuildHuZhu>();
		private static readonly Google.Protobuf.FieldCodec<GuildHuZhu> _repeated_huZhus_codec = Google.Protobuf.FieldCodec.ForMessage(58, GuildHuZhu.Parser);
		public Google.Protobuf.Collections.RepeatedField<GuildHuZhu> HuZhus
		{
			get { return huZhus_; }
			set { this.huZhus_ = value; }
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Fields go out in ascending field number. The reader switches on each tag, so it does
			// not depend on that order.
			bases_.WriteTo(output, _repeated_bases_codec);
			members_.WriteTo(output, _repeated_members_codec);
			rmMembers_.WriteTo(output, _repeated_rmMembers_codec);
			if (DeleteGuild != false)
			{
				output.WriteRawTag(40);
				output.WriteBool(DeleteGuild);
			}

			infos_.WriteTo(output, _repeated_infos_codec);
			huZhus_.WriteTo(output, _repeated_huZhus_codec);
		}

		/// <summary>
		/// Must match WriteTo byte for byte. Google.Protobuf uses this value for the length prefix
		/// when the message is nested and to size the buffer in ToByteArray, so a condition changed
		/// in WriteTo must be mirrored here.
		/// </summary>
		public int CalculateSize()
		{
			int size = 0;
			size += bases_.CalculateSize(_repeated_bases_codec);
			size += members_.CalculateSize(_repeated_members_codec);
			size += rmMembers_.CalculateSize(_repeated_rmMembers_codec);
			if (DeleteGuild != false)
			{
				// One byte for tag 40 and one byte for the bool varint. Any tag below 128 fits in
				// a single byte, which is why every scalar size adds 1.
				size += 1 + 1;
			}

			size += infos_.CalculateSize(_repeated_infos_codec);
			size += huZhus_.CalculateSize(_repeated_huZhus_codec);
			return size;
		}

		public void Disposer()
		{
			// Clears the lists in place rather than replacing them, so list references handed out
			// earlier are emptied too. The flag goes back to false.
			bases_.Clear();
			members_.Clear();
			rmMembers_.Clear();
			deleteGuild_ = default;
			infos_.Clear();
			huZhus_.Clear();
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop. An empty input
			// leaves every field at its current value.
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					// Unknown tags are skipped instead of failing, so a sender that adds fields
					// does not break this reader.
					input.SkipLastField();
					break;
				case 18:
					bases_.AddEntriesFrom(input, _repeated_bases_codec);
					break;
				case 26:
					members_.AddEntriesFrom(input, _repeated_members_codec);
					break;
				// Both wire forms of field 4 are accepted: 34 is the packed block and 32 is a
				// single unpacked varint. AddEntriesFrom handles either and appends to what is
				// already in the list.
				case 34:
				case 32:
					rmMembers_.AddEntriesFrom(input, _repeated_rmMembers_codec);
					break;
				case 40:
					// If the tag appears more than once, the last value read wins.
					DeleteGuild = input.ReadBool();
					break;
				case 50:
					infos_.AddEntriesFrom(input, _repeated_infos_codec);
					break;
				case 58:
					huZhus_.AddEntriesFrom(input, _repeated_huZhus_codec);
					break;
			}
		}

	}

	/// <summary>
	/// Request to change a guild's Des text. It has GuildId as field 1 (tag 8) and Des as field 2
	/// (tag 18).
	/// </summary>
	public class C2S_ModifyGuildDesMessage : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<C2S_ModifyGuildDesMessage> _parser = new Google.Protobuf.MessageParser<C2S_ModifyGuildDesMessage>(() => (C2S_ModifyGuildDesMessage)MessagePool.Instance.Fetch(typeof(C2S_ModifyGuildDesMessage)));
		public static Google.Protobuf.MessageParser<C2S_ModifyGuildDesMessage> Parser => _parser;
		private long guildId_;
		public long GuildId
		{
			get { return guildId_; }
			set { this.guildId_ = value;}
		}
		private string des_ = "";
		public string Des
		{
			get { return des_; }
			// Null is stored as the empty string, so Des.Length in WriteTo and CalculateSize never
			// sees null. Assigning null therefore sends nothing for this field.
			set { this.des_ = value == null ? string.Empty : value; }
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// A GuildId of 0 is not written, so the receiver cannot tell a zero id from an absent
			// one.
			if (GuildId != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(GuildId);
			}

			if (Des.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(Des);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (GuildId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GuildId);
			}

			if (Des.Length != 0)
			{
				// ComputeStringSize counts the UTF-8 byte length plus its varint length prefix.
				// For "abc" that is 1 + 3 = 4 bytes, plus the 1-byte tag gives 5.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Des);
			}

			return size;
		}

		public void Disposer()
		{
			guildId_ = default;
			// Matches the field initializer, so a pooled instance looks the same as a new one.
			des_ = "";
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					GuildId = input.ReadInt64();
					break;
				case 18:
					// ReadString decodes UTF-8 and then passes through the setter. ReadString
					// never yields null, so the null check only matters for callers.
					Des = input.ReadString();
					break;
			}
		}

	}

	/// <summary>
	/// Request to set a guild's Icon: GuildId is field 1 and Icon is field 2 (tag 16, varint).
	/// </summary>
	public class C2S_ModifyGuildIconMessage : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<C2S_ModifyGuildIconMessage> _parser = new Google.Protobuf.MessageParser<C2S_ModifyGuildIconMessage>(() => (C2S_ModifyGuildIconMessage)MessagePool.Instance.Fetch(typeof(C2S_ModifyGuildIconMessage)));
		public static Google.Protobuf.MessageParser<C2S_ModifyGuildIconMessage> Parser => _parser;
		private long guildId_;
		public long GuildId
		{
			get { return guildId_; }
			set { this.guildId_ = value;}
		}
		private int icon_;
		public int Icon
		{
			get { return icon_; }
			set { this.icon_ = value;}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (GuildId != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(GuildId);
			}

			// An Icon of 0 is never sent, so the receiver always reads it as 0 and cannot tell it
			// apart from "not set".
			if (Icon != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(Icon);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (GuildId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GuildId);
			}

			if (Icon != 0)
			{
				// Int32 varints sign-extend negative values. Icon = -1 costs 10 bytes plus the
				// tag, making 11, while Icon = 5 costs 1 + 1 = 2.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Icon);
			}

			return size;
		}

		public void Disposer()
		{
			guildId_ = default;
			icon_ = default;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					GuildId = input.ReadInt64();
					break;
				case 16:
					Icon = input.ReadInt32();
					break;
			}
		}

	}

	/// <summary>
	/// Request carrying a guild's join thresholds: GuildId (field 1), MinLv (field 2, int32) and
	/// MinWar (field 3, int64). Each is a plain varint with no zigzag encoding.
	/// </summary>
	public class C2S_ModifyGuildJoinConditionMessage : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<C2S_ModifyGuildJoinConditionMessage> _parser = new Google.Protobuf.MessageParser<C2S_ModifyGuildJoinConditionMessage>(() => (C2S_ModifyGuildJoinConditionMessage)MessagePool.Instance.Fetch(typeof(C2S_ModifyGuildJoinConditionMessage)));
		public static Google.Protobuf.MessageParser<C2S_ModifyGuildJoinConditionMessage> Parser => _parser;
		private long guildId_;
		public long GuildId
		{
			get { return guildId_; }
			set { this.guildId_ = value;}
		}
		private int minLv_;
		public int MinLv
		{
			get { return minLv_; }
			set { this.minLv_ = value;}
		}
		private long minWar_;
		public long MinWar
		{
			get { return minWar_; }
			set { this.minWar_ = value;}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (GuildId != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(GuildId);
			}

			if (MinLv != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(MinLv);
			}

			// Each threshold is sent only when it is non-zero. A threshold of 0 still reaches the
			// receiver as 0 through the default.
			if (MinWar != 0L)
			{
				output.WriteRawTag(24);
				output.WriteInt64(MinWar);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (GuildId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GuildId);
			}

			if (MinLv != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(MinLv);
			}

			if (MinWar != 0L)
			{
				// For example, MinWar = 150000 needs a 3-byte varint, so this adds 1 + 3 = 4
				// bytes.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(MinWar);
			}

			return size;
		}

		public void Disposer()
		{
			guildId_ = default;
			minLv_ = default;
			minWar_ = default;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					GuildId = input.ReadInt64();
					break;
				case 16:
					MinLv = input.ReadInt32();
					break;
				case 24:
					MinWar = input.ReadInt64();
					break;
			}
		}

	}

	/// <summary>
	/// Request to rename a guild, with the same layout as the Des request: GuildId (tag 8) and Name
	/// (tag 18).
	/// </summary>
	public class C2S_ModifyGuildNameRequest : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<C2S_ModifyGuildNameRequest> _parser = new Google.Protobuf.MessageParser<C2S_ModifyGuildNameRequest>(() => (C2S_ModifyGuildNameRequest)MessagePool.Instance.Fetch(typeof(C2S_ModifyGuildNameRequest)));
		public static Google.Protobuf.MessageParser<C2S_ModifyGuildNameRequest> Parser => _parser;
		private long guildId_;
		public long GuildId
		{
			get { return guildId_; }
			set { this.guildId_ = value;}
		}
		private string name_ = "";
		public string Name
		{
			get { return name_; }
			// Null becomes the empty string, and an empty Name is omitted from the encoding.
			set { this.name_ = value == null ? string.Empty : value; }
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (GuildId != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(GuildId);
			}

			if (Name.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(Name);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (GuildId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GuildId);
			}

			if (Name.Length != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
			}

			return size;
		}

		public void Disposer()
		{
			guildId_ = default;
			name_ = "";
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					GuildId = input.ReadInt64();
					break;
				case 18:
					Name = input.ReadString();
					break;
			}
		}

	}

	/// <summary>
	/// Reply to the rename request, holding only ErrorCode as field 1.
	/// </summary>
	public class S2C_ModifyGuildNameResponse : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<S2C_ModifyGuildNameResponse> _parser = new Google.Protobuf.MessageParser<S2C_ModifyGuildNameResponse>(() => (S2C_ModifyGuildNameResponse)MessagePool.Instance.Fetch(typeof(S2C_ModifyGuildNameResponse)));
		public static Google.Protobuf.MessageParser<S2C_ModifyGuildNameResponse> Parser => _parser;
		private int errorCode_;
		public int ErrorCode
		{
			get { return errorCode_; }
			set { this.errorCode_ = value;}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// When ErrorCode is 0 the message encodes to zero bytes, and CalculateSize returns 0.
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (ErrorCode != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			return size;
		}

		public void Disposer()
		{
			errorCode_ = default;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					ErrorCode = input.ReadInt32();
					break;
			}
		}

	}

	/// <summary>
	/// Request naming ToId (field 1) and GuildId (field 2). Here GuildId is field 2, whereas in the
	/// Modify requests it is field 1, so each class's tags must stay matched with its own peer.
	/// </summary>
	public class C2S_TransferLeaderMessage : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<C2S_TransferLeaderMessage> _parser = new Google.Protobuf.MessageParser<C2S_TransferLeaderMessage>(() => (C2S_TransferLeaderMessage)MessagePool.Instance.Fetch(typeof(C2S_TransferLeaderMessage)));
		public static Google.Protobuf.MessageParser<C2S_TransferLeaderMessage> Parser => _parser;
		private long toId_;
		public long ToId
		{
			get { return toId_; }
			set { this.toId_ = value;}
		}
		private long guildId_;
		public long GuildId
		{
			get { return guildId_; }
			set { this.guildId_ = value;}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ToId != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(ToId);
			}

			if (GuildId != 0L)
			{
				output.WriteRawTag(16);
				output.WriteInt64(GuildId);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (ToId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ToId);
			}

			if (GuildId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GuildId);
			}

			return size;
		}

		public void Disposer()
		{
			toId_ = default;
			guildId_ = default;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					ToId = input.ReadInt64();
					break;
				case 16:
					GuildId = input.ReadInt64();
					break;
			}
		}

	}

	/// <summary>
	/// Request carrying ToId (field 1), Job (field 2, int32) and GuildId (field 3, tag 24). Job is
	/// passed through as a raw number, and a Job of 0 is not written.
	/// </summary>
	public class C2S_AppointGuanYuanMessage : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<C2S_AppointGuanYuanMessage> _parser = new Google.Protobuf.MessageParser<C2S_AppointGuanYuanMessage>(() => (C2S_AppointGuanYuanMessage)MessagePool.Instance.Fetch(typeof(C2S_AppointGuanYuanMessage)));
		public static Google.Protobuf.MessageParser<C2S_AppointGuanYuanMessage> Parser => _parser;
		private long toId_;
		public long ToId
		{
			get { return toId_; }
			set { this.toId_ = value;}
		}
		private int job_;
		public int Job
		{
			get { return job_; }
			set { this.job_ = value;}
		}
		private long guildId_;
		public long GuildId
		{
			get { return guildId_; }
			set { this.guildId_ = value;}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ToId != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(ToId);
			}

			// Only a non-zero Job is written; a receiver reading no tag 16 sees Job as 0.
			if (Job != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(Job);
			}

			if (GuildId != 0L)
			{
				output.WriteRawTag(24);
				output.WriteInt64(GuildId);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (ToId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ToId);
			}

			if (Job != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Job);
			}

			if (GuildId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GuildId);
			}

			return size;
		}

		public void Disposer()
		{
			toId_ = default;
			job_ = default;
			guildId_ = default;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					ToId = input.ReadInt64();
					break;
				case 16:
					Job = input.ReadInt32();
					break;
				case 24:
					GuildId = input.ReadInt64();
					break;
			}
		}

	}

	/// <summary>
	/// Request with TaskId as field 1 (int32) and GuildId as field 2 (int64). A TaskId of 0 is
	/// omitted and reads back as 0.
	/// </summary>
	public class C2S_SendGuildTaskMessage : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<C2S_SendGuildTaskMessage> _parser = new Google.Protobuf.MessageParser<C2S_SendGuildTaskMessage>(() => (C2S_SendGuildTaskMessage)MessagePool.Instance.Fetch(typeof(C2S_SendGuildTaskMessage)));
		public static Google.Protobuf.MessageParser<C2S_SendGuildTaskMessage> Parser => _parser;
		private int taskId_;
		public int TaskId
		{
			get { return taskId_; }
			set { this.taskId_ = value;}
		}
		private long guildId_;
		public long GuildId
		{
			get { return guildId_; }
			set { this.guildId_ = value;}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (TaskId != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(TaskId);
			}

			if (GuildId != 0L)
			{
				output.WriteRawTag(16);
				output.WriteInt64(GuildId);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (TaskId != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(TaskId);
			}

			if (GuildId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GuildId);
			}

			return size;
		}

		public void Disposer()
		{
			taskId_ = default;
			guildId_ = default;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					TaskId = input.ReadInt32();
					break;
				case 16:
					GuildId = input.ReadInt64();
					break;
			}
		}

	}

	/// <summary>
	/// Request to open a HyBox: Index is field 1 and GuildId is field 2.
	/// </summary>
	public class C2S_OpenGuildHyBoxRequest : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<C2S_OpenGuildHyBoxRequest> _parser = new Google.Protobuf.MessageParser<C2S_OpenGuildHyBoxRequest>(() => (C2S_OpenGuildHyBoxRequest)MessagePool.Instance.Fetch(typeof(C2S_OpenGuildHyBoxRequest)));
		public static Google.Protobuf.MessageParser<C2S_OpenGuildHyBoxRequest> Parser => _parser;
		private int index_;
		public int Index
		{
			get { return index_; }
			set { this.index_ = value;}
		}
		private long guildId_;
		public long GuildId
		{
			get { return guildId_; }
			set { this.guildId_ = value;}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// An Index of 0 is omitted and reads back as 0 by default.
			if (Index != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(Index);
			}

			if (GuildId != 0L)
			{
				output.WriteRawTag(16);
				output.WriteInt64(GuildId);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (Index != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Index);
			}

			if (GuildId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GuildId);
			}

			return size;
		}

		public void Disposer()
		{
			index_ = default;
			guildId_ = default;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					Index = input.ReadInt32();
					break;
				case 16:
					GuildId = input.ReadInt64();
					break;
			}
		}

	}

	/// <summary>
	/// Reply to the HyBox request: ErrorCode (field 1), Awards as packed int32s (field 2, tag 18)
	/// and OpenBox (field 3, tag 24).
	/// </summary>
	public class S2C_OpenGuildHyBoxResponse : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<S2C_OpenGuildHyBoxResponse> _parser = new Google.Protobuf.MessageParser<S2C_OpenGuildHyBoxResponse>(() => (S2C_OpenGuildHyBoxResponse)MessagePool.Instance.Fetch(typeof(S2C_OpenGuildHyBoxResponse)));
		public static Google.Protobuf.MessageParser<S2C_OpenGuildHyBoxResponse> Parser => _parser;
		private int errorCode_;
		public int ErrorCode
		{
			get { return errorCode_; }
			set { this.errorCode_ = value;}
		}
		private Google.Protobuf.Collections.RepeatedField<int> awards_ = new Google.Protobuf.Collections.RepeatedField<int>();
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_awards_codec = Google.Protobuf.FieldCodec.ForInt32(18);
		public Google.Protobuf.Collections.RepeatedField<int> Awards
		{
			get { return awards_; }
			set { this.awards_ = value; }
		}
		private int openBox_;
		public int OpenBox
		{
			get { return openBox_; }
			set { this.openBox_ = value;}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}

			// Writes nothing when the list is empty. Otherwise one tag, one length and the
			// varints, so awards 5 and 200 take 1 + 1 + (1 + 2) = 5 bytes.
			awards_.WriteTo(output, _repeated_awards_codec);
			if (OpenBox != 0)
			{
				output.WriteRawTag(24);
				output.WriteInt32(OpenBox);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (ErrorCode != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			size += awards_.CalculateSize(_repeated_awards_codec);
			if (OpenBox != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(OpenBox);
			}

			return size;
		}

		public void Disposer()
		{
			errorCode_ = default;
			awards_.Clear();
			openBox_ = default;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					ErrorCode = input.ReadInt32();
					break;
				// Accepts the packed form (18) and single unpacked varints (16) for field 2.
				// Entries are appended to the existing list.
				case 18:
				case 16:
					awards_.AddEntriesFrom(input, _repeated_awards_codec);
					break;
				case 24:
					OpenBox = input.ReadInt32();
					break;
			}
		}

	}

	/// <summary>
	/// Request holding only GuildId, sent as field 2 (tag 16, varint) instead of field 1.
	/// </summary>
	public class C2S_GetGuildHelpAwardRequest : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<C2S_GetGuildHelpAwardRequest> _parser = new Google.Protobuf.MessageParser<C2S_GetGuildHelpAwardRequest>(() => (C2S_GetGuildHelpAwardRequest)MessagePool.Instance.Fetch(typeof(C2S_GetGuildHelpAwardRequest)));
		public static Google.Protobuf.MessageParser<C2S_GetGuildHelpAwardRequest> Parser => _parser;
		private long guildId_;
		public long GuildId
		{
			get { return guildId_; }
			set { this.guildId_ = value;}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (GuildId != 0L)
			{
				// A GuildId of 0 produces an empty message.
				output.WriteRawTag(16);
				output.WriteInt64(GuildId);
			}

		}

		public int CalculateSize()
		{
			int size = 0;
			if (GuildId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GuildId);
			}

			return size;
		}

		public void Disposer()
		{
			guildId_ = default;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				// Only tag 16 is read. A tag 8 for field 1 falls to the default branch and is
				// skipped, leaving GuildId unchanged.
				case 16:
					GuildId = input.ReadInt64();
					break;
			}
		}

	}

	/// <summary>
	/// Reply to the help-award request: ErrorCode (field 1) and packed int32 Awards (field 2),
	/// encoded the same way as the HyBox reply but without OpenBox.
	/// </summary>
	public class S2C_GetGuildHelpAwardResponse : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<S2C_GetGuildHelpAwardResponse> _parser = new Google.Protobuf.MessageParser<S2C_GetGuildHelpAwardResponse>(() => (S2C_GetGuildHelpAwardResponse)MessagePool.Instance.Fetch(typeof(S2C_GetGuildHelpAwardResponse)));
		public static Google.Protobuf.MessageParser<S2C_GetGuildHelpAwardResponse> Parser => _parser;
		private int errorCode_;
		public int ErrorCode
		{
			get { return errorCode_; }
			set { this.errorCode_ = value;}
		}
		private Google.Protobuf.Collections.RepeatedField<int> awards_ = new Google.Protobuf.Collections.RepeatedField<int>();
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_awards_codec = Google.Protobuf.FieldCodec.ForInt32(18);
		public Google.Protobuf.Collections.RepeatedField<int> Awards
		{
			get { return awards_; }
			set { this.awards_ = value; }
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}

			// The awards are written after ErrorCode. With ErrorCode 0 and no awards, the message
			// is empty.
			awards_.WriteTo(output, _repeated_awards_codec);
		}

		public int CalculateSize()
		{
			int size = 0;
			if (ErrorCode != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			size += awards_.CalculateSize(_repeated_awards_codec);
			return size;
		}

		public void Disposer()
		{
			errorCode_ = default;
			// Clears the award list in place, so a list reference taken from Awards before
			// disposal is emptied as well.
			awards_.Clear();
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			switch(tag)
			{
				default:
					input.SkipLastField();
					break;
				case 8:
					ErrorCode = input.ReadInt32();
					break;
				// Both packed (18) and unpacked (16) encodings of field 2 add to Awards. Repeated
				// blocks accumulate rather than replace.
				case 18:
				case 16:
					awards_.AddEntriesFrom(input, _repeated_awards_codec);
					break;
			}
		}

	}

}
