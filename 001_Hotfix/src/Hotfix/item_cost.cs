/*
 * Keeps the ReferenceCollector passed to InitData in Rc; ClearData is empty, so the stored
 * collector survives clearing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class item_cost : IReferenceCollector
    {
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
        }

        public void ClearData()
        {

        }
    }
}
