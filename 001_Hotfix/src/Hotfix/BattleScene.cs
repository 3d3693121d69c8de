/*
 * Battle scene whose Clear does nothing and whose Refresh keeps the base behaviour.
 */
using UnityEngine;

namespace Hotfix
{
    public class BattleScene : GameScene
    {
        public override void Clear()
        {

        }

        public override void Refresh()
        {
            base.Refresh();
        }
    }
}
