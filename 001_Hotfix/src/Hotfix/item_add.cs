/*
 * Stores the ReferenceCollector given to InitData in Rc for later lookups; ClearData changes
 * nothing, so Rc stays set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class item_add : IReferenceCollector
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
