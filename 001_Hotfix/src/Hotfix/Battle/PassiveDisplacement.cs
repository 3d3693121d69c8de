/*
 * Tracks a knock-up and a knockback on one character as bit flags in displacementType (1 for up, 2
 * for back), with the velocity of each kept in speed. Start runs only when the first flag turns on
 * and End only when the last one turns off, so overlapping displacements apply the hit state once.
 * Dispose ends any displacement still active before clearing the fields.
 */
using UnityEngine;

namespace Hotfix.Battle
{
    /// <summary>
    /// 被动位移，例如：击飞，击退。
    /// </summary>
    public class PassiveDisplacement : Disposer
    {
        public int displacementType;
        public Vector3 speed;
        public long backTime;
        public Character character;
        public long upTimeHalf;

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();

            if(displacementType != 0)
            {
                // End must run before character is set to null below, because it reads and updates
                // that character.
                End();
            }

            displacementType = 0;
            speed = Vector3.zero;
            character = null;
            upTimeHalf = 0;
            backTime = 0;
        }

        public void Init(Character character)
        {
            this.character = character;
        }

        public void SetUp(int heigth, int upTime)
        {
            // While upTimeHalf is set, further knock-ups are ignored, and only Dispose resets it
            // to 0.
            if(upTimeHalf > 0)
            {
                return;
            }
            // Vertical speed covers the height in half of upTime: upTime 500 gives upTimeHalf 250,
            // and 501 also gives 250 after truncation to long.
            upTimeHalf = (long)(upTime * 0.5f);
            speed.y = heigth * Helper.distime10 / upTimeHalf;
            if(displacementType == 0)
            {
                Start();
            }
            displacementType |= 1;
        }

        public void SetBack(Vector2 dir, int dis, int backTime)
        {
            // The 2D direction maps onto world x and z, and its length becomes dis *
            // Helper.distime10 / backTime, so the distance is spread over backTime.
            dir = dir.normalized * (dis * Helper.distime10 / backTime);
            speed.x = dir.x;
            speed.z = dir.y;
            this.backTime = backTime;
            if (displacementType == 0)
            {
                Start();
            }
            displacementType |= 2;
        }

        public void ResetUp()
        {
            displacementType &= ~1;
            speed.y = 0;
            if (displacementType == 0)
            {
                End();
            }
        }

        public void ResetBack()
        {
            displacementType &= ~2;
            speed.x = 0;
            speed.z = 0;
            if (displacementType == 0)
            {
                End();
            }
        }

        public void Start()
        {
            // isHit is set only for a living character.
            character.isHit = !character.IsDeath;
            character.SetBaseEffect(5, null);
            character.RefreshAnimation();
        }

        public void End()
        {
            character.RemoveBaseEffect(5);
            character.isHit = false;
            character.RefreshAnimation();
            // A character that died while displaced finishes its death action here when deathShow
            // is 0.
            if (character.IsDeath && character.deathShow == 0)
            {
                character.FinishDeathAction();
            }
        }
    }
}
