/*
 * Record for one building on the map: its uid, GameObject, model name and height. Dispose drops
 * only the GameObject reference and leaves uid, name and height as they were.
 */
using UnityEngine;

namespace Hotfix
{
    public class BuildingEntity : Disposer
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        public long uid;
        /// <summary>
        /// 实体物体
        /// </summary>
        public GameObject obj;
        /// <summary>
        /// 实体物体的名字
        /// </summary>
        public string modelName;

        public float height;

        public override void Dispose()
        {
            if (IsDisposed) return;
            base.Dispose();
            this.obj = null;
        }
    }
}
