/*
 * The visual side of a trap. It starts at the entity's position and facing, plays the model's
 * ParticleSystemManager once the model loads, and stops it on Dispose.
 */
using UnityEngine;
using Hotfix.Config;

namespace Hotfix.Battle
{
	public class TrapController : Controller
	{
		private TrapEntity trapEntity;
		private ParticleSystemManager particleSystemManager;

		public override void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}
			base.Dispose();
			if (particleSystemManager != null)
			{
				particleSystemManager.Stop();
				particleSystemManager = null;
			}
			trapEntity = null;
		}

		public void Init(TrapEntity trapEntity, string name)
		{
			this.trapEntity = trapEntity;
			base.Init(name, 0);
			prePos = trapEntity.Position;
			smoothTime = 0;
			SetPos(trapEntity.Position);
			SetForward(trapEntity.Forward);
		}

		public override void Update()
		{
			// Moves from prePos toward the logic position over one logic step of render time and
			// then holds there; halfway through the step, it sits halfway between the two points.
			if (smoothTime < Helper.logicTimeFloat)
			{
				smoothTime += Time.deltaTime;
				SetPos(Vector3.Lerp(prePos, trapEntity.Position, smoothTime / Helper.logicTimeFloat));
			}
		}

		public override void FinishLoad(GameObject gameObject, string modelName)
		{
			base.FinishLoad(gameObject, modelName);
			if (null == model)
			{
				return;
			}
			particleSystemManager = gameObject.GetComponent<ParticleSystemManager>();
			if (particleSystemManager != null)
			{
				particleSystemManager.Play();
			}
		}
	}
}
