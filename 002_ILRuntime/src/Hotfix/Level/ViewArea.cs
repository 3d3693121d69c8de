/*
 * Shows or hides one Mesh Baker combined-mesh result object with a delay. state 0 means shown, 1
 * means counting down to hide, and 2 means hidden. Hide is driven once per frame: the first call
 * starts a 10-second timer, later calls subtract deltaTime, and the object is deactivated when the
 * timer runs out. Show cancels the countdown and reactivates the object.
 */
using UnityEngine;

namespace Hotfix.Level
{
    public class ViewArea
    {
        public MB3_MultiMeshBaker mb3;
        public float passTime;
        public int state = 0;

        public void Show()
        {
            // Already shown, including when no hide countdown was ever started.
            if (state == 0)
            {
                return;
            }
            state = 0;
            if (!mb3.meshCombiner.resultSceneObject.activeSelf)
            {
                mb3.meshCombiner.resultSceneObject.SetActive(true);
            }
        }

        public void Hide(bool isImmediately = false)
        {
            // Nothing to do when there is no result object or it is already hidden.
            if (mb3.meshCombiner.resultSceneObject == null || state == 2)
            {
                return;
            }

            if (isImmediately)
            {
                state = 2;
                if (mb3.meshCombiner.resultSceneObject.activeSelf)
                {
                    mb3.meshCombiner.resultSceneObject.SetActive(false);
                }
                return;
            }

            if (state == 0)
            {
                state = 1;
                // At 60 fps this takes about 600 Hide calls before deactivation. The same call
                // also starts the decrement below, because state is now 1.
                passTime = 10f;
            }

            if (state == 1)
            {
                passTime -= Time.deltaTime;
                if (passTime < 0f)
                {
                    state = 2;
                    if (mb3.meshCombiner.resultSceneObject.activeSelf)
                    {
                        mb3.meshCombiner.resultSceneObject.SetActive(false);
                    }
                }
            }

        }

    }

}
