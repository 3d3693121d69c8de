/*
 * Places an item entity's scene object and, when the object carries a NavMeshAgent, routes
 * position changes through that agent. Init hides the object while it sets position and facing and
 * enables the agent, then shows it again.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Hotfix.Battle
{
    public class ItemController: Controller
    {
        public override string controllerName => "ItemController";
        private NavMeshAgent agent = null;

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();
            if (agent != null)
            {

                if (agent.isOnNavMesh)
                {
                    if (!agent.enabled)
                        agent.enabled = true;
                    agent = null;
                }
            }
        }

        public void Init(ItemEntity entity,string name)
        {
            base.Init(name, 0);
            
            transform.gameObject.SetActive(false);
            // Position is set before LoadNavmeshAgent, so the agent is enabled at the item's spot.
            SetPos(entity.Position);
            SetForward(entity.Forward);
            LoadNavmeshAgent();
            transform.gameObject.SetActive(true);
        }

        public void LoadNavmeshAgent()
        {
            agent = transform.GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.enabled = true;
                // Toggling the agent off and on makes Unity try again to place it on the NavMesh
                // at its current position.
                if (!agent.isOnNavMesh && agent.enabled)
                {
                    agent.enabled = false;
                    agent.enabled = true;
                }
            }
        }

        public override void SetPos(Vector3 pos)
        {
            // Only an agent that is enabled and on the NavMesh can Warp; otherwise the base class
            // moves the transform directly.
            if ((agent != null) && agent.enabled && agent.isOnNavMesh)
            {
                agent.Warp(pos);
                return;
            }
            base.SetPos(pos);
        }
    }
}
