/*
 * Abstract base for game scenes. All lifecycle and per-frame hooks are empty virtual methods, so a
 * subclass overrides only what it needs, and calling a base version does nothing.
 */
using UnityEngine;

namespace Hotfix
{
    public abstract class GameScene
    {


        public virtual void Clear()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void LateUpdate()
        {
        }

        public virtual void Init()
        {
        }
        /// <summary>
        /// 进入
        /// </summary>
        public virtual void Enter()
        {

        }

        public virtual void OnDrawGizmos()
        {

        }
        /// <summary>
        /// 离开
        /// </summary>
        public virtual void Leave()
        {

        }
        public virtual void Refresh()
        {

        }
    }
}
