/*
 * Collects each living, targetable character inside a sector around pos that opens along dir. The
 * radius is param.i1 scaled by Helper.dis001 and the central angle is param.i2. Matches are
 * appended to the caller's list, which is not cleared first.
 */
using System.Collections.Generic;
using UnityEngine;
using Hotfix.Config;

namespace Hotfix.Battle
{
    /// <summary>
    /// 扇形
    /// </summary>
    public class SectorTargets : IFindTargets
    {
        void IFindTargets.FindTargets(BattleManager battleManager, Character self, List<Character> targets, 
            Vector3 pos, Vector2 dir, int[] targetCategory, int selectCamp, FuncParam param)
        {
            Character character = null;
            float angle = MathHelper.VectorToAngle(dir, Vector2.right);
            float radius = param.i1 * Helper.dis001;
            float centralAngle = param.i2;
            Vector2 targetPos = Vector3.zero;
            //英雄位置-子弹位置，得到英雄相对于子弹的位置点，
            //然后让英雄相对于子弹的位置点根据子弹的方向旋转，旋转方向为反时针，角度为子弹方向对应的角度，
            //旋转后的位置点为s，构建圆心座位rs=(0,0)的直角坐标系
            //判断s是否在扇形内

            for (int i = 0; i < battleManager.characters.Count; i++)
            {
                character = battleManager.characters[i];
                // Skips dead characters, those with baseEffect[4] above 0, and any that fail the
                // category or camp filter.
                if (character.state != State.Death && character.baseEffect[4] <= 0 &&
                    Helper.IsFitTargetType(character, targetCategory) && Helper.IsFitSelectCamp(selectCamp, self, character))
                {
                    // Only x and z are compared, so height does not affect the test.
                    targetPos = new Vector2(character.Position.x - pos.x, character.Position.z - pos.z);
                    targetPos = Quaternion.AngleAxis(angle, Vector3.back) * targetPos;
                    if (MathHelper.PointInFanShape(targetPos, radius, centralAngle, Vector2.right))
                    {
                        targets.Add(character);
                    }
                }
            }
        }
    }
}
