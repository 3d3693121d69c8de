/*
 * Defines four messages for timed events. ActivityInfo pairs an event id with server data and
 * drives the event's client state; ActivityRecord stores a player's progress in one event;
 * PlayerStory_DBComponent bundles stories, tasks, event records and task-box data; ActivityData
 * carries the server's generic event parameters. Each reads and writes the protobuf wire format
 * through matching WriteTo, CalculateSize and MergeFrom methods, and Disposer clears it for reuse.
 * ActivityInfo.Init must run first to load the config. After that, RefreshState moves the event
 * between Close, Open and Run using the config window and schedule, fetching fresh data from the
 * server before a ShenJiang event enters Run.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Hotfix.Config;
using Hotfix;
using pb = global::Google.Protobuf;

namespace Data {
    /// <summary>
    /// Only the event id and server data travel on the wire. acType, state and activityConfig are
    /// client-only fields, never serialized, and are filled by Init.
    /// </summary>
    public class ActivityInfo : IMessage {
        private static readonly MessageParser<ActivityInfo> _parser = new MessageParser<ActivityInfo>(() => (ActivityInfo)MessagePool.Instance.Fetch(typeof(ActivityInfo)));

        private int id_;
        private ActivityData data_;

        public static MessageParser<ActivityInfo> Parser { get { return _parser; } }
        public int Id {
            get { return id_; }
            set {
                id_ = value;
            }
        }

        public ActivityData Data {
            get { return data_; }
            set {
                data_ = value;
            }
        }

        public ActivityType acType;
        public ActivityState state;
        public ActivityConfig activityConfig;
        public void WriteTo(pb::CodedOutputStream output) {
            if (Id != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Id);
            }
            if (data_ != null) {
                // 114 is field 14 with the length-delimited wire type, matching case 114 in
                // MergeFrom.
                output.WriteRawTag(114);
                output.WriteMessage(Data);
            }
        }

        public int CalculateSize() {
            int size = 0;
            if (Id != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
            }
            if (data_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Data);
            }
            return size;
        }

        public void Disposer() {
            id_ = 0;
            // The nested ActivityData goes back to the pool before the reference is dropped.
            if (data_ != null) MessagePool.Instance.Recycle(data_);
            data_ = null;
            state = ActivityState.Close;
        }

        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            Id = input.ReadInt32();
                            break;
                        }
                    case 114: {
                            // A missing nested message is created with new rather than taken from
                            // the pool. An existing one is merged into, so repeated field-14
                            // entries accumulate their params.
                            if (data_ == null) {
                                data_ = new ActivityData();
                            }
                            input.ReadMessage(data_);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Must run before IsOpen, RefreshState or ToRun, which all read activityConfig. State is
        /// set directly here, so no ActivityRefresh event is sent. Run overrides Open only when
        /// IsOpen and TimeHelper.IsInTime both pass. If neither
        /// check passes, state keeps its previous value.
        /// </summary>
        public void Init() {
            activityConfig = ConfigManager.Instance.Get<ActivityConfig>(Id);
            acType = (ActivityType)activityConfig.activityType;
            if (IsOpen()) {
                state = ActivityState.Open;
            }
            if (IsOpen() && TimeHelper.IsInTime(Game.gameTime, activityConfig.openType, activityConfig.createTime,
                activityConfig.endTime, activityConfig.loop, activityConfig.openTime, activityConfig.closeTime)) {
                state = ActivityState.Run;
            }
        }

        /// <summary>
        /// Checks only the overall window, not the schedule inside it. A disabled config is never
        /// open, and a bound of 0 or below means no limit on that side.
        /// </summary>
        public bool IsOpen() {
            if(!activityConfig.isOpen) return false;
            var createTime = activityConfig.createTime;
            var endTime = activityConfig.endTime;
            // openType 1 makes createTime and endTime day counts from the server-open day. If
            // TotalDaysOfMsec(openServerTime) is 100, createTime 1 becomes 100 * 86400000 =
            // 8,640,000,000 ms and endTime 3 becomes 103 * 86400000 = 8,899,200,000 ms. With this
            // type a zero endTime still becomes a positive bound, at the open day.
            if(activityConfig.openType == 1) {
                createTime = (TimeHelper.TotalDaysOfMsec(Game.openServerTime) +
                            (createTime - 1)) * 86400000L;
                endTime = (TimeHelper.TotalDaysOfMsec(Game.openServerTime) +
                            endTime) * 86400000L;
            }
            // Both ends are inclusive: a gameTime equal to createTime or endTime still counts as
            // open.
            if ((createTime > 0 && Game.gameTime < createTime) ||
                (endTime > 0 && Game.gameTime > endTime)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves at most one step per call. Run drops to Close when the window ends, or to Open
        /// when the schedule check fails. Open drops to Close or calls ToRun. Close only rises to
        /// Open, so getting from Close to Run takes two calls. Any other state is left as it is.
        /// </summary>
        public void RefreshState() {
            if(state == ActivityState.Run) {
                if (!IsOpen()) {
                    ToState(ActivityState.Close);
                    return;
                }
                if (!TimeHelper.IsInTime(Game.gameTime, activityConfig.openType, activityConfig.createTime,
                        activityConfig.endTime, activityConfig.loop, activityConfig.openTime, activityConfig.closeTime)) {
                    ToState(ActivityState.Open);
                    return;
                }
            }else if(state == ActivityState.Open) {
                if (!IsOpen()) {
                    ToState(ActivityState.Close);
                    return;
                }
                if (TimeHelper.IsInTime(Game.gameTime, activityConfig.openType, activityConfig.createTime,
                        activityConfig.endTime, activityConfig.loop, activityConfig.openTime, activityConfig.closeTime)) {
                    // ToRun is asynchronous for ShenJiang events, whose state is still Open when
                    // this returns and becomes Run only after a successful server reply.
                    ToRun();
                    return;
                }
            }else if(state == ActivityState.Close) {
                if (IsOpen()) {
                    ToState(ActivityState.Open);
                    return;
                }
            }
        }

        /// <summary>
        /// The parameter shadows the field, hence this.state. Unlike Init, every transition made
        /// here fires ActivityRefresh with the activity type as its argument.
        /// </summary>
        void ToState(ActivityState state) {
            this.state = state;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.ActivityRefresh, (int)acType));
        }
        /// <summary>
        /// async void, so callers cannot await it or observe its exceptions. Only ShenJiang events
        /// ask the Gate session for fresh data. On a null reply or a nonzero ErrorCode nothing
        /// changes, and the next RefreshState from Open calls it again. Other events enter Run at once.
        /// </summary>
        public async void ToRun() {
            if (acType == ActivityType.ShenJiang) {
                var request = new C2M_RefreshActivityDataRequest();
                request.ActivityId = Id;
                var response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as M2C_RefreshActivityDataResponse;
                if (response != null && response.ErrorCode == 0) {
                    // The server's data replaces data_ before listeners are told about Run, so
                    // their handlers see the new parameters.
                    data_ = response.Data;
                    ToState(ActivityState.Run);
                }
            } else {
                ToState(ActivityState.Run);
            }
        }
        /// <summary>
        /// Params1[0] picks a config by wrapping around the table: Params1[0] = 7 with 3 configs
        /// gives index 1. Needs data_ with at least one Params1 entry.
        /// </summary>
        public Activity_ShenJiang GetShenJiangConfig() {
            var configs = ConfigManager.Instance.GetAll<Activity_ShenJiang>();
            int index = (int)data_.Params1[0] % configs.Length;
            return configs[index];
        }

        /// <summary>
        /// Params1[1] is the default slot. The player's ShenJiang record overrides it only when the
        /// record has two or more params and its Params1[0] equals data_.Params1[0]. With data [7,
        /// 2], record [7, 4] gives slot 4 and record [6, 4] gives slot 2. The chosen slot indexes
        /// sjs.
        /// </summary>
        public int GetShenJiangId(Activity_ShenJiang activity_ShenJiang) {
            var sj = (int)data_.Params1[1];
            var record = Game.localPlayer.FindActivityRecord(ActivityType.ShenJiang);
            if (record != null && record.Params1.Count > 1) {
                if (record.Params1[0] == data_.Params1[0]) {
                    sj = (int)record.Params1[1];
                }
            }
            return activity_ShenJiang.sjs[sj];
        }

        /// <summary>
        /// Same slot choice as GetShenJiangId, but returns the slot itself instead of the sjs
        /// entry, so the two must keep the same override rule.
        /// </summary>
        public int GetShenJiangIndex(Activity_ShenJiang activity_ShenJiang) {
            var sj = (int)data_.Params1[1];
            var record = Game.localPlayer.FindActivityRecord(ActivityType.ShenJiang);
            if (record != null && record.Params1.Count > 1) {
                if (record.Params1[0] == data_.Params1[0]) {
                    sj = (int)record.Params1[1];
                }
            }
            return sj;
        }
    }

    /// <summary>
    /// Player-side progress for one event, stored inside PlayerStory_DBComponent. It has no config
    /// or client state of its own.
    /// </summary>
    public class ActivityRecord : IMessage {
        private static readonly MessageParser<ActivityRecord> _parser = new MessageParser<ActivityRecord>(() => (ActivityRecord)MessagePool.Instance.Fetch(typeof(ActivityRecord)));
        /// <summary>
        /// Each tag combines a field number and a wire type: 34 is field 4, length-delimited, and
        /// 42 and 50 are fields 5 and 6 in packed form.
        /// </summary>
        private static readonly FieldCodec<ConditionInfo> _repeated_conditions_codec = FieldCodec.ForMessage<ConditionInfo>(34u, ConditionInfo.Parser);
        private static readonly FieldCodec<long> _repeated_params1_codec = FieldCodec.ForInt64(42u);
        private static readonly FieldCodec<long> _repeated_params2_codec = FieldCodec.ForInt64(50u);

        private int id_;
        private int acType_;
        private long time_;
        private RepeatedField<ConditionInfo> conditions_ = new RepeatedField<ConditionInfo>();
        private RepeatedField<long> params1_ = new RepeatedField<long>();
        private RepeatedField<long> params2_ = new RepeatedField<long>();

        public static MessageParser<ActivityRecord> Parser { get { return _parser; } }
        public int Id {
            get { return id_; }
            set {
                id_ = value;
            }
        }
        public int AcType {
            get { return acType_; }
            set {
                acType_ = value;
            }
        }
        public long Time {
            get { return time_; }
            set {
                time_ = value;
            }
        }
        public RepeatedField<ConditionInfo> Conditions {
            get { return conditions_; }
            set {
                conditions_ = value;
            }
        }
        public RepeatedField<long> Params1 {
            get { return params1_; }
            set {
                params1_ = value;
            }
        }
        public RepeatedField<long> Params2 {
            get { return params2_; }
            set {
                params2_ = value;
            }
        }

        public void WriteTo(pb::CodedOutputStream output) {
            if (Id != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Id);
            }
            if (AcType != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(AcType);
            }
            if (Time != 0L) {
                output.WriteRawTag(24);
                output.WriteInt64(Time);
            }
            conditions_.WriteTo(output, _repeated_conditions_codec);
            // Repeated int64 codecs built with a length-delimited tag write their values as packed
            // runs.
            params1_.WriteTo(output, _repeated_params1_codec);
            params2_.WriteTo(output, _repeated_params2_codec);
        }

        public int CalculateSize() {
            int size = 0;
            if (Id != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
            }
            if (AcType != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(AcType);
            }
            if (Time != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(Time);
            }
            size += conditions_.CalculateSize(_repeated_conditions_codec);
            size += params1_.CalculateSize(_repeated_params1_codec);
            size += params2_.CalculateSize(_repeated_params2_codec);
            return size;
        }

        public void Disposer() {
            id_ = 0;
            acType_ = 0;
            time_ = 0L;
            conditions_.Clear();
            params1_.Clear();
            params2_.Clear();
        }

        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            Id = input.ReadInt32();
                            break;
                        }
                    case 16: {
                            AcType = input.ReadInt32();
                            break;
                        }
                    case 24: {
                            Time = input.ReadInt64();
                            break;
                        }
                    case 34: {
                            conditions_.AddEntriesFrom(input, _repeated_conditions_codec);
                            break;
                        }
                    // Field 5 is accepted both packed (42) and as single varints (40).
                    // AddEntriesFrom handles either form, so both encodings decode to the same
                    // list.
                    case 42:
                    case 40: {
                            params1_.AddEntriesFrom(input, _repeated_params1_codec);
                            break;
                        }
                    case 50:
                    case 48: {
                            params2_.AddEntriesFrom(input, _repeated_params2_codec);
                            break;
                        }
                }
            }
        }
    }


    /// <summary>
    /// Wraps a player's story, task, event-record and task-box lists plus two counters in one
    /// message. On merge the repeated fields append and the counters overwrite.
    /// </summary>
    public class PlayerStory_DBComponent : IMessage {
        private static readonly MessageParser<PlayerStory_DBComponent> _parser = new MessageParser<PlayerStory_DBComponent>(() => (PlayerStory_DBComponent)MessagePool.Instance.Fetch(typeof(PlayerStory_DBComponent)));
        private static readonly FieldCodec<StoryInfo> _repeated_storys_codec = FieldCodec.ForMessage<StoryInfo>(10u, StoryInfo.Parser);
        /// <summary>
        /// Nested tasks are parsed through TaskInfo.Parser, so each one is fetched from
        /// MessagePool.
        /// </summary>
        private static readonly FieldCodec<TaskInfo> _repeated_tasks_codec = FieldCodec.ForMessage<TaskInfo>(18u, TaskInfo.Parser);
        private static readonly FieldCodec<ActivityRecord> _repeated_activitys_codec = FieldCodec.ForMessage<ActivityRecord>(26u, ActivityRecord.Parser);
        private static readonly FieldCodec<int> _repeated_taskBoxs_codec = FieldCodec.ForInt32(34u);

        private RepeatedField<StoryInfo> storys_ = new RepeatedField<StoryInfo>();
        private RepeatedField<TaskInfo> tasks_ = new RepeatedField<TaskInfo>();
        private RepeatedField<ActivityRecord> activitys_ = new RepeatedField<ActivityRecord>();
        private RepeatedField<int> taskBoxs_ = new RepeatedField<int>();
        private int taskBoxTime_;
        private int livenessTask_;

        public static MessageParser<PlayerStory_DBComponent> Parser { get { return _parser; } }
        public RepeatedField<StoryInfo> Storys {
            get { return storys_; }
            set {
                storys_ = value;
            }
        }
        public RepeatedField<TaskInfo> Tasks {
            get { return tasks_; }
            set {
                tasks_ = value;
            }
        }
        public RepeatedField<ActivityRecord> Activitys {
            get { return activitys_; }
            set {
                activitys_ = value;
            }
        }
        public RepeatedField<int> TaskBoxs {
            get { return taskBoxs_; }
            set {
                taskBoxs_ = value;
            }
        }
        public int TaskBoxTime {
            get { return taskBoxTime_; }
            set {
                taskBoxTime_ = value;
            }
        }
        public int LivenessTask {
            get { return livenessTask_; }
            set {
                livenessTask_ = value;
            }
        }

        public void WriteTo(pb::CodedOutputStream output) {
            storys_.WriteTo(output, _repeated_storys_codec);
            tasks_.WriteTo(output, _repeated_tasks_codec);
            activitys_.WriteTo(output, _repeated_activitys_codec);
            taskBoxs_.WriteTo(output, _repeated_taskBoxs_codec);
            // TaskBoxTime and LivenessTask are left out when zero, so a zero read back cannot be
            // told apart from a missing field.
            if (TaskBoxTime != 0) {
                output.WriteRawTag(40);
                output.WriteInt32(TaskBoxTime);
            }
            if (LivenessTask != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(LivenessTask);
            }
        }

        public int CalculateSize() {
            int size = 0;
            size += storys_.CalculateSize(_repeated_storys_codec);
            size += tasks_.CalculateSize(_repeated_tasks_codec);
            size += activitys_.CalculateSize(_repeated_activitys_codec);
            size += taskBoxs_.CalculateSize(_repeated_taskBoxs_codec);
            if (TaskBoxTime != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskBoxTime);
            }
            if (LivenessTask != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(LivenessTask);
            }
            return size;
        }

        /// <summary>
        /// Only empties the lists and zeroes the counters; the element objects are not passed to
        /// Dispose or to the pool here.
        /// </summary>
        public void Disposer() {
            storys_.Clear();
            tasks_.Clear();
            activitys_.Clear();
            taskBoxs_.Clear();
            taskBoxTime_ = 0;
            livenessTask_ = 0;
        }

        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 10: {
                            storys_.AddEntriesFrom(input, _repeated_storys_codec);
                            break;
                        }
                    case 18: {
                            tasks_.AddEntriesFrom(input, _repeated_tasks_codec);
                            break;
                        }
                    case 26: {
                            activitys_.AddEntriesFrom(input, _repeated_activitys_codec);
                            break;
                        }
                    // Task-box ids are field 4, read in packed (34) or unpacked (32) form.
                    case 34:
                    case 32: {
                            taskBoxs_.AddEntriesFrom(input, _repeated_taskBoxs_codec);
                            break;
                        }
                    case 40: {
                            TaskBoxTime = input.ReadInt32();
                            break;
                        }
                    case 48: {
                            LivenessTask = input.ReadInt32();
                            break;
                        }
                }
            }
        }
    }
    /// <summary>
    /// Generic event payload from the server. For ShenJiang, Params1[0] selects the config and must
    /// match the player's record for an override, and Params1[1] is the default slot.
    /// </summary>
    public class ActivityData : IMessage {
        private static readonly MessageParser<ActivityData> _parser = new MessageParser<ActivityData>(() => (ActivityData)MessagePool.Instance.Fetch(typeof(ActivityData)));
        private static readonly FieldCodec<long> _repeated_params1_codec = FieldCodec.ForInt64(26u);
        private static readonly FieldCodec<long> _repeated_params2_codec = FieldCodec.ForInt64(34u);

        private int id_;
        private long loopRefreshTime_;
        private RepeatedField<long> params1_ = new RepeatedField<long>();
        private RepeatedField<long> params2_ = new RepeatedField<long>();

        public ActivityData() {
        }
        public static MessageParser<ActivityData> Parser { get { return _parser; } }

        public int Id {
            get { return id_; }
            set {
                id_ = value;
            }
        }
        public long LoopRefreshTime {
            get { return loopRefreshTime_; }
            set {
                loopRefreshTime_ = value;
            }
        }
        public RepeatedField<long> Params1 {
            get { return params1_; }
            set {
                params1_ = value;
            }
        }
        public RepeatedField<long> Params2 {
            get { return params2_; }
            set {
                params2_ = value;
            }
        }

        public void WriteTo(pb::CodedOutputStream output) {
            if (Id != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Id);
            }
            if (LoopRefreshTime != 0L) {
                output.WriteRawTag(16);
                output.WriteInt64(LoopRefreshTime);
            }
            params1_.WriteTo(output, _repeated_params1_codec);
            params2_.WriteTo(output, _repeated_params2_codec);
        }

        public int CalculateSize() {
            int size = 0;
            if (Id != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
            }
            if (LoopRefreshTime != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(LoopRefreshTime);
            }
            size += params1_.CalculateSize(_repeated_params1_codec);
            size += params2_.CalculateSize(_repeated_params2_codec);
            return size;
        }

        public void Disposer() {
            id_ = 0;
            loopRefreshTime_ = 0L;
            params1_.Clear();
            params2_.Clear();
        }

        /// <summary>
        /// Params1 and Params2 each accept packed and unpacked encodings. A repeated Id or
        /// LoopRefreshTime overwrites the earlier value, while params append.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            Id = input.ReadInt32();
                            break;
                        }
                    case 16: {
                            LoopRefreshTime = input.ReadInt64();
                            break;
                        }
                    case 26:
                    case 24: {
                            params1_.AddEntriesFrom(input, _repeated_params1_codec);
                            break;
                        }
                    case 34:
                    case 32: {
                            params2_.AddEntriesFrom(input, _repeated_params2_codec);
                            break;
                        }
                }
            }
        }
    }
}
