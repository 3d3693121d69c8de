/*
 * A rescuable character that waits in the battle until a living hero in
 * PlayerInputManager.characters is at a Distance of zero or less from it. It then reports the
 * rescue to BattleManager and disposes itself, which also unregisters it. Init must run first, to
 * set the radius, the pooled controller, the model and the registration.
 */
using Hotfix.Config;
using UnityEngine;

namespace Hotfix.Battle
{
	public class SuffererEntity : Entity
	{
		public CharacterLevelConfig lvCf;

		public override void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}
			base.Dispose();
			BattleManager.Instance.RemoveEntity(this);
		}

		public override void FixedUpdate()
		{
			foreach (var role in PlayerInputManager.characters)
			{
				if (!role.IsDeath && role.Distance(this) <= 0)
				{
					IsRescue();
					// Stops scanning at once, because the entity has just been rescued and
					// disposed and must not be rescued a second time by another hero.
					return;
				}
			}
		}

		public void Init(long id, CharacterLevelConfig lvCf, Vector3 pos, Vector3 dir)
		{
			this.id = id;
			this.lvCf = lvCf;
			curRadius = lvCf.radius * Helper.dis001;
			controller = ObjectPoolManager.Take<SuffererController>();
			(controller as SuffererController).Init(lvCf.Id.ToString(), Helper.GetObjLayer());
			controller.LoadModel(lvCf.model, LoadLevel.Mid);
			SetPos(pos, true);
			SetForward(dir);
			BattleManager.Instance.AddEntity(this);
		}

		public void IsRescue()
		{
			BattleManager.Instance.Rescue(this);
			Dispose();
		}
	}
}
