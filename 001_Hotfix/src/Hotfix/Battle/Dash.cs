/*
 * Tracks one charge. Start adds the caster's SuperArmor base effect only when moving from not
 * charging to charging, so repeated Start calls add it once. End removes the effect and drops the
 * target and skill. Dispose calls End while a charge is still running, so the effect is not left
 * on the caster.
 */
namespace Hotfix.Battle
{
    //冲锋类
    public class Dash : Disposer
    {
        //冲锋时间
        public long dashTime;
        //冲锋目标
        public Character tareget;
        //施法者
        public Character self;
        //冲锋速度
        public UnityEngine.Vector3 speed;
        //技能
        public Skill skill;
        //冲锋锁定目标的速度
        public float lockTaregetSpeed;
        //冲锋状态
        public bool isDoing;

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();

            if (this.isDoing)
            {
                End();
            }
            this.isDoing = false;

            tareget = null;
            skill = null;
            self = null;
        }

        //开始冲锋
        public void Start()
        {
            if (!isDoing)
            {
                self.SetBaseEffect((int)BaseEffectType.SuperArmor);
            }
            isDoing = true;
        }

        public void End()
        {
            self.RemoveBaseEffect((int)BaseEffectType.SuperArmor);
            isDoing = false;
            tareget = null;
            skill = null;
        }
    }
}
