/*
 * Holds the logical state of a battle unit, namely position, facing, scale and hidden flag, and
 * forwards each change to an optional Controller that draws it. Game logic reads Position and
 * Forward from here rather than from the scene transform, so these values still work when
 * controller is null. The entity owns its controller: Update, GamePause and GameResume are passed
 * through to it, and Dispose disposes it.
 */
using UnityEngine;

namespace Hotfix.Battle
{
    public class Entity : Disposer
    {
        //唯一id
        public long id;

        public Vector3 Position
        {
            get
            {
                return position;
            }
        }

        protected Vector3 position;

        public Vector3 Forward
        {
            get
            {
                return forward;
            }
        }
        /// <summary>
        /// 朝向
        /// </summary>
        protected Vector3 forward;

        /// <summary>
        /// 场景
        /// </summary>
        public Controller controller;

        /// <summary>
        /// 阵营
        /// </summary>
        public int camp;

        /// <summary>
        /// 是否隐藏
        /// </summary>
        public bool isHide;

        /// <summary>
        /// 攻击范围：表现为圆环，内圆半径 = 安全距离（Radius+Rang）, 外圆半径 = 安全距离 + 攻击范围
        /// </summary>
        public virtual float Radius { get; }

        /// <summary>
        /// 模型高度
        /// </summary>
        public virtual float Height { get; }

        private float scale;

        /// <summary>
        /// 模型缩放
        /// </summary>
        public virtual float Scale
        {
            get
            {
                return scale;
            }
        }

        /// <summary>
        /// 根据缩放倍数获取当前半径
        /// </summary>
        public float curRadius;

        /// <summary>
        /// 当前模型高度
        /// </summary>
        public float curHeight;

        /// <summary>
        /// 所在格子行列数
        /// </summary>
        public Vector2 grid;

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();

            // The controller is disposed together with the entity, which returns its scene objects
            // to the pool.
            if (controller != null)
            {
                controller.Dispose();
                controller = null;
            }
        }

        public virtual void Update()
        {
            if (controller != null)
            {
                controller.Update();
            }
        }

        public virtual void FixedUpdate()
        {

        }

        /// <summary>
        /// 设置坐标
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="isImmediately"></param>
        public virtual void SetPos(Vector3 pos, bool isImmediately = false)
        {
            // The logical position changes at once. With isImmediately the root jumps there too.
            // Otherwise only Controller.SmoothMove is called, and in the base Controller that
            // records the old position without moving anything.
            position = pos;
            if (controller != null)
            {
                if (isImmediately)
                {
                    controller.SetPos(pos);
                }
                else
                {
                    controller.SmoothMove();
                }
            }
        }

        /// <summary>
        /// 设置朝向
        /// </summary>
        /// <param name="forward"></param>
        public virtual void SetForward(Vector3 forward)
        {
            // A zero vector is ignored, which keeps the previous facing and never reaches the
            // controller.
            if (forward == Vector3.zero)
            {
                return;
            }
            this.forward = forward;
            if (controller != null)
            {
                controller.SetForward(forward);
            }
        }

        /// <summary>
        /// 设置缩放
        /// </summary>
        /// <param name="val"></param>
        public void SetScale(float val)
        {
            // curRadius and curHeight are the virtual base sizes times the scale; for example,
            // Radius 0.5 with val 1.2 gives curRadius 0.6. In this class Radius and Height have no
            // setter and return 0, so both stay 0 unless a subclass overrides them. The controller
            // is only told to refresh; the base RefreshScale resets the root to unit scale.
            this.scale = val;
            this.curRadius = this.Radius * scale;
            this.curHeight = this.Height * scale;
            if (controller != null)
            {
                controller.RefreshScale();
            }
        }
        
        /// <summary>
        /// 隐藏
        /// </summary>
        public void Hide()
        {
            // The isHide flag makes repeated Hide or Show calls no-ops. The flag still changes
            // when there is no controller.
            if (this.isHide)
            {
                return;
            }
            this.isHide = true;
            if (controller != null)
            {
                controller.Hide();
            }
        }

        /// <summary>
        /// 显示
        /// </summary>
        public void Show()
        {
            if (!this.isHide)
            {
                return;
            }
            this.isHide = false;
            if (controller != null)
            {
                controller.Show();
            }
        }

        public void GamePause()
        {
            if (controller != null)
            {
                controller.GamePause();
            }
        }

        public void GameResume()
        {
            if (controller != null)
            {
                controller.GameResume();
            }
        }
    }
}
