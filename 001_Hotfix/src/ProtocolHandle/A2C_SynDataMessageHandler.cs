/*
 * Applies a data-sync push to local state. For a player source, it applies the flat attribute
 * lists, detailed attribute infos, effect removals and additions, activities, activity records,
 * tasks and task removals, in that fixed order. Sources other than player and city fall through
 * the switch untouched.
 */
using Hotfix;
using Data;

namespace ProtocolHandle {

    [Protocol(26296)]
    public class A2C_SynDataMessageHandler: IProtocolHandle {

        public void Handle(Session session, object msg) {
            var message = msg as A2C_SynDataMessage;
            var source = message.Source;
            switch (source) {
            case DataSource.SourcePlayer:
                if (message.Ls2.Count > 0) {
                    // Ls2 is read as (cid, value) pairs, with id 0 and AttributeType.Count. For
                    // example, [101, 5, 102, 7] sets cid 101 to 5 and cid 102 to 7; starting at
                    // index 1 means a trailing odd element is never read.
                    for (var i = 1; i < message.Ls2.Count; i += 2) {
                        Game.localPlayer.OpAttr(0, (int) message.Ls2[i - 1], AttributeType.Count, AttrOp.SetOp, new FuncParam(message.Ls2[i], 0, null));
                    }
                }
                if (message.Ls3.Count > 0) {
                    // Ls3 is read as (cid, attribute type, value) triples with id 0; if the list's
                    // length is not a multiple of 3, its last partial group is left unread.
                    for (var i = 2; i < message.Ls3.Count; i += 3) {
                        Game.localPlayer.OpAttr(0, (int) message.Ls3[i - 2], (AttributeType) (int) message.Ls3[i - 1], AttrOp.SetOp, new FuncParam(message.Ls3[i], 0, null));
                    }
                }
                if (message.Ls4.Count > 0) {
                    // Ls4 adds a leading id and is read as (id, cid, attribute type, value)
                    // groups, so [7, 101, 2, 50] sets attribute type 2 of cid 101 under id 7 to
                    // 50.
                    for (var i = 3; i < message.Ls4.Count; i += 4) {
                        Game.localPlayer.OpAttr(message.Ls4[i - 3], (int) message.Ls4[i - 2], (AttributeType) (int) message.Ls4[i - 1], AttrOp.SetOp, new FuncParam(message.Ls4[i], 0, null));
                    }
                }
                if (message.Infos.Count > 0) {
                    SynInfo info = null;
                    for (var i = 0; i < message.Infos.Count; i++) {
                        info = message.Infos[i];
                        Game.localPlayer.OpAttr(info.Id, info.Cid, info.Attr, info.Op, new FuncParam(0, 0, info.Array));
                        // Each SynInfo is disposed right after its OpAttr call, so nothing after
                        // this loop may read entries of message.Infos.
                        info.Dispose();
                    }
                }
                // Removals run before Effects are set, so an effect in both lists is removed first
                // and then set again.
                if (message.RemoveEffects.Count > 0) {
                    EffectSource effect = null;
                    for (var i = 0; i < message.RemoveEffects.Count; i++) {
                        effect = message.RemoveEffects[i];
                        Game.localPlayer.RemoveEffect(effect.Uid, effect.Cid);
                        effect.Dispose();
                    }
                }
                if (message.Effects.Count > 0) {
                    for (var i = 0; i < message.Effects.Count; i++) {
                        Game.localPlayer.SetEffect(message.Effects[i]);
                    }
                }
                if (message.Activitys.Count > 0) {
                    var sys = SystemManager.Get<ActivitySystem>();
                    for (var i = 0; i < message.Activitys.Count; i++) {
                        sys.Refresh(message.Activitys[i]);
                    }
                }
                if (message.Records.Count > 0) {
                    for (var i = 0; i < message.Records.Count; i++) {
                        Game.localPlayer.RefreshActivityRecord(message.Records[i]);
                    }
                }
                if (message.Tasks.Count > 0) {
                    for (var i = 0; i < message.Tasks.Count; i++) {
                        Game.localPlayer.RefreshTask(message.Tasks[i]);
                    }
                }
                // Task removals come after task refreshes, so a task id in both lists is refreshed
                // and then removed.
                if (message.TaskRemoveIds.Count > 0) {
                    for (var i = 0; i < message.TaskRemoveIds.Count; i++) {
                        Game.localPlayer.RemoveTask(message.TaskRemoveIds[i]);
                    }
                }
                break;
            case DataSource.SourceCity:
                if (message.Ls3.Count > 0) {
                    var scene = GameSceneManager.GetScene<MapScene>();
                }
                break;
            }
        }

    }

}
