/*
 * A tip whose positive existTime counts down by frame time and, on reaching zero, removes its type
 * from TipEventSystem; non-positive times never expire.
 */
using UnityEngine;
using Base;
using UI;

namespace Hotfix
{
    public class TipEvent
    {
        public TipEventType eventType;
        public bool isAllFirst;
        public float existTime;
        public FuncParam funcParam;
        public void Update()
        {
            if (existTime > 0)
            {
                existTime -= Time.deltaTime;
                if (existTime <= 0f)
                {
                    SystemManager.Get<TipEventSystem>().Remove(eventType);
                }
            }
        }
    }
}
