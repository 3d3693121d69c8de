/*
 * A trap placed by a skill. After an optional start delay, each logic tick it moves in one of four
 * ways: fixed in place, following a target, following the caster, or drifting on a velocity that
 * turns back toward the caster. It then scans its area and fires the source skill's child skills
 * on enter, leave, interval and end, and finally checks whether it should end. Dispose runs the
 * end actions first, while cf and sourceSkill are still set, then unregisters from BattleManager
 * and drops its references. Init must run before the first tick.
 */
using System.Collections.Generic;
using UnityEngine;
using Hotfix.Config;
namespace Hotfix.Battle
{
	public class TrapEntity : Entity
	{
		/// <summary>
		/// Characters seen in the area as of the last tick on which membership changed; it is
		/// swapped with newList rather than copied.
		/// </summary>
		private List<Character> inRangeRoleList = new List<Character>();
		/// <summary>
		/// Scratch list refilled on every scan; after a swap it holds the previous set until it is
		/// cleared.
		/// </summary>
		private List<Character> newList = new List<Character>();

		private Character trapTarget;
		public TrapConfig cf;
		private Skill sourceSkill;
		private long delayTime;
		private long lifeTime;
		private long intervalTime;

		public int cid => cf.Id;
		public Vector3 posOffset;
		public int followType;
		public Character caster => sourceSkill.owner;
		public Vector3 speed;
		/// <summary>
		/// In follow mode 3 this holds a squared distance, compared against sqrMagnitude so no
		/// square root is needed.
		/// </summary>
		public float maxDis;//最大距离

		public int trapId => cf.Id;

		public override void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}
			EndAction();
			base.Dispose();
			BattleManager.Instance.RemoveEntity(this);
			trapTarget = null;
			inRangeRoleList.Clear();
			newList.Clear();
			// Some traps end their caster when they end; this must run before sourceSkill is
			// nulled below.
			if (cf.IsCasterDeathByEnd)
			{
				sourceSkill.owner.SetDeath(null);
			}
			cf = null;
			sourceSkill = null;
		}

		public void Init(long uid, int trapId, Skill skill, Vector3 position, Vector3 dir, Character target = null)
		{
			this.id = uid;
			this.cf = ConfigManager.Instance.Get<TrapConfig>(trapId);
			this.sourceSkill = skill;
			delayTime = 0;
			lifeTime = 0;
			intervalTime = 0;
			maxDis = 0;
			trapTarget = target;
			// The first element of cf.followType picks the movement mode. Mode 3 also reads
			// element 1 as the speed and element 2 as the distance trim.
			if (cf.followType != null)
			{
				followType = cf.followType[0];
			}
			else
			{
				followType = 0;
			}
			SetPos(position, true);
			SetForward(dir);
			controller = ObjectPoolManager.Take<TrapController>();
			(controller as TrapController).Init(this, cf.Id.ToString());
			controller.LoadModel(cf.prefabName, LoadLevel.Mid);
			RecordPositionOffset();
			BattleManager.Instance.AddEntity(this);
		}

		public override void FixedUpdate()
		{
			// The delay counts up in logic steps. With DelayTime 100 and logicTime 33, the counter
			// goes 33, 66, 99, 132, so the trap idles for four ticks and acts on the fifth.
			if (cf.DelayTime > 0 && delayTime < cf.DelayTime)
			{
				delayTime += Helper.logicTime;
				return;
			}
			UpdatePosition();
			DetectTargetsInRange();
			PerformTriggerAction();
			CheckLifeTime();
		}

		private void RecordPositionOffset()
		{
			switch (followType)
			{
				case 1:
					// Mode 1 needs a non-null target. The stored offset keeps the trap at the same
					// spot relative to whatever it follows.
					this.posOffset = Position - trapTarget.Position;
					break;
				case 2:
					this.posOffset = Position - caster.Position;
					break;
				case 3:
					// Mode 3 starts moving along the caster's facing. The range is the caster's
					// radius (halved when the caster is a trap) minus the scaled trim, then
					// squared; for example, radius 2 minus 0.5 gives 1.5, stored as 2.25. A
					// negative difference turns positive when squared.
					speed = caster.Forward * cf.followType[1] * Helper.dis001;
					maxDis = caster.characterType == CharacterType.Trap ? caster.curRadius * 0.5f : caster.curRadius;
					maxDis -= cf.followType[2] * Helper.dis001;
					maxDis *= maxDis;
					break;
				default:
					this.posOffset = Vector3.zero;
					break;
			}
		}

		private void UpdatePosition()
		{
			switch (followType)
			{
				case 0:
					break;
				case 1:
					this.SetPos(trapTarget.Position + posOffset, false);
					break;
				case 2:
					this.SetPos(sourceSkill.owner.Position + posOffset, false);
					break;
				case 3:
					// The trap advances by velocity times the logic step. Once it is at least
					// sqrt(maxDis) from the caster, the velocity is re-aimed at the caster at the
					// same speed, which pulls it back inside the circle.
					SetPos(Position + speed * Helper.logicTimeFloat, false);
					Vector3 offset = (caster.Position - Position);
					if (offset.sqrMagnitude >= maxDis)
					{
						speed = offset.normalized * cf.followType[1] * Helper.dis001;
					}
					break;
			}
		}

		private void DetectTargetsInRange()
		{
			// Skips the area scan entirely when no enter skill, no leave skill and no trigger-once
			// end would react to it.
			if (cf.enterSkillId <= 0 && cf.leaveSkillId <= 0 && cf.triggerEndType != 1)
			{
				return;
			}
			bool isChange = false;
			newList.Clear();
			// This local shadows the posOffset field. It is the area centre, shifted by aoeOffset
			// relative to the trap's facing on the XZ plane.
			Vector3 posOffset = Position;
			Vector2 dir2 = new Vector2(Forward.x, Forward.z);
			if (cf.aoeOffset != null)
			{
				posOffset = MathHelper.ToOffsetPos(posOffset, dir2, cf.aoeOffset);
			}
			FindTargetManager.FindTargets(cf.areaShape,
				BattleManager.Instance,
				sourceSkill.owner,
				newList, posOffset,
				dir2, cf.TargetCategory,
				cf.SelectCamp);
			// In trigger-once mode, any hit fires the enter skill with no target and disposes the
			// trap. inRangeRoleList is never filled in this mode, so EndAction runs no leave
			// handling.
			if (cf.triggerEndType == 1)
			{
				if (newList.Count > 0)
				{
					OnEnterRange(null);
					this.Dispose();
				}
			}
			else
			{
				// Enter fires for characters that are new this tick and leave fires for characters
				// that are gone; both happen before the lists swap.
				foreach (var role in newList)
				{
					if (!inRangeRoleList.Contains(role))
					{
						isChange = true;
						OnEnterRange(role);
					}
				}
				foreach (var role in inRangeRoleList)
				{
					if (!newList.Contains(role))
					{
						OnLeaveRange(role);
						isChange = true;
					}
				}
				// The lists are swapped instead of copied. When nothing changed, both already hold
				// the same set, and newList is cleared on the next scan.
				if (isChange)
				{
					var t = inRangeRoleList;
					inRangeRoleList = this.newList;
					newList = t;
				}
			}
		}

		private void PerformTriggerAction()
		{
			// The IsDisposed check covers a trigger-once trap that was disposed during this tick's
			// scan.
			if (IsDisposed || cf.IntervalSkillId == 0)
			{
				return;
			}

			// With TriggerInterval 100 and logicTime 33, the counter reaches 132 on the fourth
			// tick and the interval skill fires. The counter then resets to zero, so the extra 32
			// is dropped.
			intervalTime += Helper.logicTime;
			if (intervalTime >= cf.TriggerInterval)
			{
				intervalTime = 0;
				sourceSkill.TriggerChildSkill(cf.IntervalSkillId, null, this);
			}

		}

		private void OnEnterRange(Character target)
		{
			if (cf.enterSkillId == 0)
			{
				return;
			}
			sourceSkill.TriggerChildSkill(cf.enterSkillId, target, this);
		}

		private void OnLeaveRange(Character target)
		{
			// First removes this trap's effects from the named child skill on the leaving
			// character, then fires the leave skill.
			if (cf.clearSkillEffect > 0)
			{
				var skill = sourceSkill.FindChild(cf.clearSkillEffect);
				if (skill != null)
				{
					target.RemoveSkillEffect(this, skill);
				}
			}
			if (cf.leaveSkillId > 0)
			{
				sourceSkill.TriggerChildSkill(cf.leaveSkillId, target, this);
			}
		}

		private void CheckLifeTime()
		{
			if (IsDisposed)
			{
				return;
			}
			// The end checks run in this order: caster death (when configured), loss or death of
			// the followed target or caster, the source skill no longer executing (when
			// configured), then elapsed lifetime. A LifeTime of zero or less means no time limit.
			if (cf.IsEndByCasterDeath && caster.IsDeath)
			{
				Dispose();
				return;
			}
			if (followType == 1 && (trapTarget == null || trapTarget.IsDeath) || followType == 2 && (caster == null || caster.IsDeath))
			{
				Dispose();
				return;
			}
			if (cf.isEndBySkill && !sourceSkill.isExecuting)
			{
				Dispose();
				return;
			}
			if (cf.LifeTime <= 0)
				return;
			lifeTime += Helper.logicTime;
			if (lifeTime >= cf.LifeTime)
			{
				Dispose();
				return;
			}
		}
		
		private void EndAction()
		{
			// Every character still in range gets its leave handling, so effects are cleared even
			// when the trap ends early.
			foreach (var role in inRangeRoleList)
			{
				OnLeaveRange(role);
			}
			if (cf.endSkillId > 0)
			{
				sourceSkill.TriggerChildSkill(cf.endSkillId, null, this);
			}
		}
	}
}
