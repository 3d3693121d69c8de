/*
 * Holds the tip notifications in display order, with at most one entry per event type and every
 * isAllFirst entry ahead of the others. Add either replaces and re-inserts an entry of the same
 * type or creates a new one. Remove drops an entry. Both broadcast TipEventRefresh so that
 * listeners can read entries back through GetByIndex. Update ticks every entry each frame, which
 * lets entries with a time limit remove themselves when they expire.
 */
using System;
using System.Collections.Generic;
using Base;
using UI;
using UnityEngine;

namespace Hotfix
{
    public class TipEventSystem : GameSystem
    {
        private List<TipEvent> ls = new List<TipEvent>();

        public override void Update()
        {
            base.Update();

            // Runs backwards because TipEvent.Update can call Remove and shrink ls. Removing the
            // current element then does not shift any entry that has not yet been visited.
            for (int i = ls.Count - 1; i >= 0; i--)
            {
                ls[i].Update();
            }
        }

        public void Add(TipEventType eventType, bool isAllFirst, float existTime, FuncParam funcParam)
        {
            TipEvent tipEvent = Find(eventType);
            if (tipEvent != null)
            {
                // The existing object is reused but taken out, so its position is recomputed from
                // the new flag.
                ls.Remove(tipEvent);
            }
            else
            {
                tipEvent = new TipEvent();
            }

            tipEvent.eventType = eventType;
            tipEvent.isAllFirst = isAllFirst;
            tipEvent.existTime = existTime;
            tipEvent.funcParam = funcParam;

            if (tipEvent.isAllFirst)
            {
                // The newest isAllFirst entry always goes to the very front.
                ls.Insert(0, tipEvent);
            }
            else
            {
                // Finds the first entry that is not isAllFirst. For example, with [A first, B
                // first, C], a new non-first D gets index 2, giving [A, B, D, C], so the newest
                // non-first entry leads its group.
                int index = 0;
                for (; index < ls.Count; index++)
                {
                    if (!ls[index].isAllFirst)
                    {
                        break;
                    }
                }

                ls.Insert(index, tipEvent);
            }

            EventDispatcher.Instance.Run(new EventPackage(EventIdType.TipEventRefresh, 0, 0, null));
        }

        public void Remove(TipEventType eventType)
        {
            TipEvent tipEvent = Find(eventType);
            if (tipEvent == null)
            {
                return;
            }

            ls.Remove(tipEvent);

            TipEventType type = tipEvent.eventType;
            if (type == TipEventType.TradeMove)
            {
                UIManager.Instance.Find(FrameType.MainPanel);
            }

            EventDispatcher.Instance.Run(new EventPackage(EventIdType.TipEventRefresh, 0, 0, null));
        }

        public TipEvent GetByIndex(int index)
        {
            // Returns null when the index is past the end.
            if (index < ls.Count)
            {
                return ls[index];
            }

            return null;
        }

        public TipEvent Find(TipEventType eventType)
        {
            foreach (var item in ls)
            {
                if (item.eventType == eventType)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Only TradeMove has handling here; other types do nothing.
        /// </summary>
        public void Trigger(TipEvent tipEvent)
        {
            TipEventType type = tipEvent.eventType;
            if (type == TipEventType.TradeMove)
            {
                UIManager.Instance.Find(FrameType.MainPanel);
            }
        }
    }
}
