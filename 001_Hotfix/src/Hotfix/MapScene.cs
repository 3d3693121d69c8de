/*
 * Scene type with no overrides, so every hook keeps the empty base behaviour.
 */
using Hotfix.Config;
using UnityEngine;

namespace Hotfix
{
    public class MapScene : GameScene
    {
    }
}
