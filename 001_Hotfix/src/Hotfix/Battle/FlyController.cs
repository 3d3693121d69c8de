/*
 * Drives the scene object of a FlyEntity. Init places it at the entity's logic position and
 * facing, Update eases it from prePos toward the current position over one logic tick, and
 * FinishLoad scales the model and starts any ParticleSystemManager on the loaded object, which
 * Dispose stops.
 */
using UnityEngine;

namespace Hotfix.Battle
{
    public class FlyController: Controller
    {
        private FlyEntity flyEntity;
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
            flyEntity = null;
        }

        public void Init(FlyEntity flyEntity, string name)
        {
            this.flyEntity = flyEntity;
            base.Init(name, 0);

            prePos = flyEntity.Position;
            smoothTime = 0;
            SetPos(flyEntity.Position);
            SetForward(flyEntity.Forward);
        }

        public override void Update()
        {
            if (smoothTime < Helper.logicTimeFloat)
            {
                // smoothTime grows by frame time until it reaches the tick length; e.g. with a 0.1
                // s tick and 0.02 s frames the lerp factor goes 0.2, 0.4 and on to 1.0, and
                // updates stop while smoothTime stays at or above the tick length.
                smoothTime += Time.deltaTime;
                SetPos(Vector3.Lerp(prePos, flyEntity.Position, smoothTime / Helper.logicTimeFloat));
            }
        }

        public override void FinishLoad(GameObject gameObject,string modelName)
        {
            base.FinishLoad(gameObject, modelName);
            if (model == null) return;
            
            RefreshScale();
            particleSystemManager = gameObject.GetComponent<ParticleSystemManager>();
            if (particleSystemManager != null)
            {
                particleSystemManager.Play();
            }
        }

        public override void RefreshScale()
        {
            transform.localScale = new Vector3(flyEntity.Scale, flyEntity.Scale, flyEntity.Scale);
        }
    }
}
