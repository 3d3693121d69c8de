/*
 * Pool of CommonToggle tabs made from the prefab named CommonToggle under parent. The constructor
 * reads the ToggleSwitchConfig on parent and, through ShowToggle, creates one tab per index from
 * cf.fromIndex to cf.toIndex right away. RefreshToggle turns on the tab whose index equals
 * toggleSelect, or calls refresh if that tab is already on, and turns the rest off.
 */
using System;
using UnityEngine;

namespace Hotfix
{
    public class CommonToggleManager : ItemPool<CommonToggle>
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
        public CommonToggleManager(Transform parent, Action<bool> refresh, Action<ItemElem> ac1)
            : base(parent, ac1)
        {
            prefabName = "CommonToggle";
            this.refresh = refresh;
            cf = parent.GetComponent<ToggleSwitchConfig>();
            // cf is assigned before this call because ShowToggle takes the index range from it.
            ShowToggle();
        }

        public void ShowToggle()
        {
            // Both bounds must be positive. For example, fromIndex 1 and toIndex 5 create five
            // tabs labelled by Refresh(1) to Refresh(5), and a fromIndex greater than toIndex
            // creates none.
            if (cf != null && cf.fromIndex>0 && cf.toIndex>0)
            {
                for (int i = cf.fromIndex; i <= cf.toIndex; i++)
                {
                    Take().Refresh(i);
                }
            }
        }
        
        /// <summary>
        /// 刷新切换按钮
        /// </summary>
        /// <param name="isResetPos">刷新时是否需要滚动到初始位置</param>
        public void RefreshToggle(bool isResetPos)
        {
            // Turning on a tab that is off fires its OnClickToggle and therefore ac1; a tab that
            // is already on gets refresh(isResetPos) instead.
            foreach (var elem in elems)
            {
                if (elem.index == toggleSelect)
                {
                    if ((elem as CommonToggle).toggle.isOn)
                    {
                        if (refresh != null)
                        {
                            refresh(isResetPos);
                        }
                    }
                    else
                    {
                        (elem as CommonToggle).toggle.isOn = true;
                    }
                }
            }
            foreach (var elem in elems)
            {
                if (elem.index != toggleSelect)
                {
                    (elem as CommonToggle).toggle.isOn = false;
                }
            }
        }
    }
}
