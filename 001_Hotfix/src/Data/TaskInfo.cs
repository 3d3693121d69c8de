/*
 * Holds one player quest as a protobuf message: its id, state, condition progress, accept time,
 * finish count and a unique id. MergeFrom fills the fields from a stream, and WriteTo and
 * CalculateSize write them back. The config, task type and reset deadline are not sent; they are
 * worked out from the id on first read and cached. Dispose clears both the sent fields and these
 * caches, so a reused instance starts from scratch.
 */
using Hotfix;
using Hotfix.Config;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;

namespace Data {
    [Base.Pool]
    public class TaskInfo : Disposer, IMessage {
        /// <summary>
        /// Parsed instances are fetched from MessagePool instead of constructed, so a fetched
        /// instance relies on Dispose having cleared its fields.
        /// </summary>
        private static readonly MessageParser<TaskInfo> _parser = new MessageParser<TaskInfo>(() => (TaskInfo)MessagePool.Instance.Fetch(typeof(TaskInfo)));
        /// <summary>
        /// 26 is field 3 with the length-delimited wire type, matching case 26 in MergeFrom.
        /// </summary>
        private static readonly FieldCodec<ConditionInfo> _repeated_conditions_codec = FieldCodec.ForMessage<ConditionInfo>(26u, ConditionInfo.Parser);

        private int id_;
        private TaskState state_;
        private RepeatedField<ConditionInfo> conditions_ = new RepeatedField<ConditionInfo>();
        private long acceptTime_;
        private int finishCount_;
        private long uid_;
        private TaskType tType;
        private TaskConfig cf;

        public static MessageParser<TaskInfo> Parser { get { return _parser; } }
        /// <summary>
        /// TaskType.None marks the cached value as unresolved. The first read converts the config's
        /// type, and Dispose puts None back.
        /// </summary>
        public TaskType taskType {
            get {
                if (tType == TaskType.None) {
                    tType = (TaskType)Cf.type;
                }
                return tType;
            }
        }

        /// <summary>
        /// Loaded by id_ on first use and kept until Dispose, so Id must be set before the first
        /// read of Cf, taskType or IsInTime.
        /// </summary>
        public TaskConfig Cf {
            get {
                if (cf == null) {
                    cf = ConfigManager.Instance.Get<TaskConfig>(id_);
                }
                return cf;
            }
        }

        public int Id {
            get { return id_; }
            set {
                id_ = value;
            }
        }

        public TaskState State {
            get { return state_; }
            set {
                state_ = value;
            }
        }
        public RepeatedField<ConditionInfo> Conditions {
            get { return conditions_; }
            set {
                conditions_ = value;
            }
        }
        public long AcceptTime {
            get { return acceptTime_; }
            set {
                acceptTime_ = value;
            }
        }
        public int FinishCount {
            get { return finishCount_; }
            set {
                finishCount_ = value;
            }
        }
        public long Uid {
            get { return uid_; }
            set {
                uid_ = value;
            }
        }

        /// <summary>
        /// -1 means the reset deadline has not been computed yet; IsInTime fills it in once from
        /// the config and acceptTime_.
        /// </summary>
        public long resetTime = -1;

        public bool IsInTime {
            get {
                if (resetTime < 0) {
                    resetTime = TimeHelper.CalculationResetTime(acceptTime_, Cf.refreshTime);
                }
                // A deadline of 0 counts as never expiring. Otherwise the task is in time only
                // while the deadline is later than Game.gameTime: deadline 5000 with gameTime 4999
                // is in time, with gameTime 5000 it is not.
                return resetTime == 0 || resetTime > Game.gameTime;
            }
        }

        public bool IsFinish {
            get { return state_ == TaskState.TaskFinish || state_ == TaskState.TaskEnd; }
        }

        /// <summary>
        /// Fields equal to their default are left out and the rest go out in field-number order;
        /// CalculateSize must skip exactly the same fields.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
            if (Id != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Id);
            }
            if (State != 0) {
                output.WriteRawTag(16);
                output.WriteEnum((int)State);
            }
            conditions_.WriteTo(output, _repeated_conditions_codec);
            if (AcceptTime != 0L) {
                output.WriteRawTag(32);
                output.WriteInt64(AcceptTime);
            }
            if (FinishCount != 0) {
                output.WriteRawTag(40);
                output.WriteInt32(FinishCount);
            }
            if (Uid != 0L) {
                output.WriteRawTag(48);
                output.WriteInt64(Uid);
            }
        }

        public int CalculateSize() {
            int size = 0;
            if (Id != 0) {
                // Every tag in this message is below 128, so each costs one byte on top of its
                // varint value.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
            }
            if (State != 0) {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)State);
            }
            size += conditions_.CalculateSize(_repeated_conditions_codec);
            if (AcceptTime != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(AcceptTime);
            }
            if (FinishCount != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(FinishCount);
            }
            if (Uid != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(Uid);
            }
            return size;
        }

        /// <summary>
        /// Clears the serialized fields only; state_ and the cached config, type and deadline are
        /// reset by Dispose.
        /// </summary>
        public void Disposer() {
            id_ = 0;
            conditions_.Clear();
            acceptTime_ = 0L;
            finishCount_ = 0;
            uid_ = 0L;
        }

        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of the stream, and unknown tags are skipped rather than
            // rejected.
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
                            state_ = (TaskState)input.ReadEnum();
                            break;
                        }
                    case 26: {
                            // Conditions are appended, not replaced, so merging into an instance
                            // that already holds conditions keeps the old entries.
                            conditions_.AddEntriesFrom(input, _repeated_conditions_codec);
                            break;
                        }
                    case 32: {
                            AcceptTime = input.ReadInt64();
                            break;
                        }
                    case 40: {
                            FinishCount = input.ReadInt32();
                            break;
                        }
                    case 48: {
                            Uid = input.ReadInt64();
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// The IsDisposed guard turns repeated calls into no-ops. state_ goes back to TaskNot and
        /// resetTime to -1, so IsInTime recomputes on the next use.
        /// </summary>
        public override void Dispose() {
            if (IsDisposed) {
                return;
            }
            base.Dispose();
            Disposer();
            tType = TaskType.None;
            cf = null;
            state_ = TaskState.TaskNot;
            resetTime = -1;
        }
    }
}
