/*
 * A loading step whose Do only logs that the scene config is done; its constructor passes all
 * timing flags to LoadingTask.
 */
using Core;
using UnityEngine;

namespace Hotfix
{

    public class LoadSceneConfigTask : LoadingTask
    {

        public LoadSceneConfigTask(float needTime, bool isAsyn, bool isDoAfterEnter = false) : base(needTime, isAsyn, isDoAfterEnter)
        {
        }

        public override void Do()
        {
            Debug.Log("finish load SceneConfig");
        }
    }
}
