/*
 * Holds the single active scene in a static field. GetScene returns it cast to the requested type,
 * or null. Leave needs an active scene: it runs that scene's Leave and then clears the field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    public static class GameSceneManager
    {
        public static GameScene gameScene;
        public static T GetScene<T>() where T : GameScene
        {
            return gameScene as T;
        }
        public static Dictionary<Type, Vector3> cameraPosDic = new Dictionary<Type, Vector3>();
        /// <summary>
        /// 离开场景
        /// </summary>
        public static void Leave()
        {
            gameScene.Leave();
            gameScene = null;
        }
    }
}
