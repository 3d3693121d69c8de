/*
 * Battle scene whose Clear does nothing and whose Refresh keeps the base behaviour. Enter runs the
 * challenged layer (the saved record's level and layer when there is one, else the player's current
 * level from its first layer) and opens the hover panel (floating HP, head tops) and the battle panel.
 */
using Hotfix.Battle;
using UnityEngine;

namespace Hotfix
{
    public class BattleScene : GameScene
    {
        public override void Enter()
        {
            Game.localPlayer.playerView = PlayerView.Battle;
            var record = Game.localPlayer.heroData.LevelRecord;
            int levelId = record != null ? record.LevelId : (int)Game.localPlayer.baseInfo.CurLevelId;
            int layerId = record != null ? record.LayerId : 1;
            BattleManager.Instance.Preloading(levelId, layerId);
            BattleManager.Instance.LoadRandomMap(levelId, layerId);
            BattleManager.Instance.Init(levelId, layerId);
            BattleManager.Instance.Start();
            UIManager.Instance.Show(FrameType.HoverPanel);
            UIManager.Instance.Show(FrameType.BattlePanel);
        }

        public override void Clear()
        {

        }

        public override void Refresh()
        {
            base.Refresh();
        }
    }
}
