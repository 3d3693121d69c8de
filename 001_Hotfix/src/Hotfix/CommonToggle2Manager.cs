/*
 * Pool of CommonToggle2 tabs built from a prefab passed in. It holds the style config found on the
 * parent and toggleSelect, the index of the tab that should be on. RefreshToggle makes the tabs
 * match toggleSelect, and CommonToggle2 calls it to undo a refused selection.
 */
using System;
using UnityEngine;

namespace Hotfix
{
    public class CommonToggle2Manager : ItemPool<CommonToggle2>
    {
        /// <summary>
        /// 当前选中序号
        /// </summary>
        public int toggleSelect;
        /// <summary>
        /// 当没发生变化的时候调用
        /// </summary>
        public Action<bool> refresh;

        /// <summary>
        /// 切换配置
        /// </summary>
        public ToggleSwitchConfig cf;

        /// <param name="parent">预制挂载的父节点</param>
        /// <param name="ac1">回调 带一个预制对象</param>
        /// <param name="ac2">切换按钮后不能选中时触发的操作</param>
        /// <param name="Prefab">直接引用Prefab</param>
        /// <param name="refresh"></param>
        public CommonToggle2Manager(Transform parent, Action<bool> refresh, Action<ItemElem> ac1, Action<ItemElem> ac2, GameObject prefab)
            : base(parent, ac1, ac2, prefab)
        {
            this.refresh = refresh;
            // cf is null when the parent has no ToggleSwitchConfig; the tabs then keep their
            // prefab look.
            cf = parent.GetComponent<ToggleSwitchConfig>();
        }

        /// <summary>
        /// 刷新切换按钮
        /// </summary>
        /// <param name="isResetPos">刷新时是否需要滚动到初始位置</param>
        public void RefreshToggle(bool isResetPos)
        {
            // If the tab whose index equals toggleSelect is already on, no change event fires, so
            // refresh(isResetPos) is called instead. Otherwise turning it on fires that tab's
            // OnClickToggle. For example, with toggleSelect 1202 and that tab off, the tab is
            // turned on; with it already on, refresh runs.
            foreach (var elem in elems)
            {
                if (elem.index == toggleSelect)
                {
                    if ((elem as CommonToggle2).toggle.isOn)
                    {
                        if (refresh != null)
                        {
                            refresh(isResetPos);
                        }
                    }
                    else
                    {
                        (elem as CommonToggle2).toggle.isOn = true;
                    }
                }
            }
            // If no tab has index toggleSelect, the first pass does nothing and this pass turns
            // every tab off.
            foreach (var elem in elems)
            {
                if (elem.index != toggleSelect)
                {
                    (elem as CommonToggle2).toggle.isOn = false;
                }
            }
        }
    }
}
