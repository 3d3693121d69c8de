/*
 * Base class for UI windows. It holds the panel GameObject, its layer and type, links to parent,
 * child and from frames, and a lifecycle state that goes from Close to Show and finally to
 * Destroy. Init reads the panel's ReferenceCollector and hands it to subclasses that implement
 * IReferenceCollector. Show(object[]) activates the panel and subscribes the events queued with
 * AddRegister on the EventDispatcher. Close first closes the fromFrame, then Back hides the panel,
 * closes the children, leaves the parent, notifies UIManager and unsubscribes the events. Destroy
 * runs Close, destroys the panel and tells UIManager to drop this frame type.
 */
using System;
using Data;
using UnityEngine;
using System.Collections.Generic;

namespace Hotfix
{
    public class Frame
    {
        public GameObject panel;
        public GameObject prefab;
        public ShowLayer layer;
        public FrameType frameType;
        public float closeTime;
        public List<Frame> childFrames;
        public Frame parentFrame;
        public Frame fromFrame;
        public Canvas canvas;
        protected ReferenceCollector rc;
        /// <summary>
        /// Starts as Close, so Close and Back do nothing until one of the Show methods has run.
        /// </summary>
        FrameState state = FrameState.Close;

        /// <summary>
        /// True only when a panel exists and is inactive; a null panel counts as not hidden.
        /// </summary>
        public bool IsHide
        {
            get
            {
                return panel != null && !panel.activeSelf;
            }
        }

        public FrameState State
        {
            get
            {
                return state;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Init()
        {
            rc = panel.GetComponent<ReferenceCollector>();
            var rf = this as IReferenceCollector;
            if (rf != null)
                rf.InitData(rc);
        }

        public virtual void FixedUpdate()
        {
        }

        /// <summary>
        /// 更新
        /// </summary>
        public virtual void Update()
        {
        }

        public virtual void LateUpdate()
        {

        }

        public virtual void Refresh()
        {
            
        }

        /// <summary>
        /// A frame without its own canvas uses the nearest ancestor's, walking up parentFrame
        /// links, so some frame up the chain must have a canvas set.
        /// </summary>
        public Canvas GetCanvas()
        {
            if (canvas == null)
            {
                return parentFrame.GetCanvas();
            }
            else
            {
                return canvas;
            }
        }

        /// <summary>
        /// Subscriptions queued by AddRegister. They reach the dispatcher only in Show(object[])
        /// and are removed in Back. isRegister stops a second Show from registering twice and stops
        /// Back from removing subscriptions that were never added.
        /// </summary>
        Dictionary<EventIdType,Action<EventPackage>> eventDic;
        bool isRegister;

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each event id can be queued only once until
        /// Destroy clears the map.
        /// </summary>
        protected void AddRegister(EventIdType eventIdType, Action<EventPackage> callback)
        {
            if (eventDic==null)
            {
                eventDic=new Dictionary<EventIdType, Action<EventPackage>>();
            }
            eventDic.Add(eventIdType,callback);
        }

        private void RegisterEvent()
        {
            if (eventDic==null||isRegister)
            {
                return;
            }
            isRegister = true;
            foreach (var keyValuePair in eventDic)
            {
                EventDispatcher.Instance.Register(keyValuePair.Key,keyValuePair.Value);
            }
        }

        private void RemoveAllRegister()
        {
            if (eventDic == null||!isRegister)
            {
                return;
            }
            foreach (var keyValuePair in eventDic)
            {
                EventDispatcher.Instance.RemoveRegister(keyValuePair.Key, keyValuePair.Value);
            }
            isRegister = false;
        }

        /// <summary>
        /// 添加窗体到孩子里
        /// </summary>
        /// <param name="frame"></param>
        public void AddChildFrame(Frame frame)
        {
            if (childFrames == null)
                childFrames = new List<Frame>();

            if (!childFrames.Contains(frame))
                childFrames.Add(frame);
            
            frame.parentFrame = this;
        }

        /// <summary>
        /// 移除孩子窗体
        /// </summary>
        public void RemoveChildFrame(Frame frame)
        {
            // Called from a child's LeaveParentFrame; the list exists for any frame that has had a
            // child added through AddChildFrame.
            childFrames.Remove(frame);
        }

        /// <summary>
        /// 关闭孩子
        /// </summary>
        private void CloseChildFrame()
        {
            // Each child is taken out of the list before its Close runs, so the child's own
            // LeaveParentFrame finds nothing left to remove. Children added while a child is
            // closing are closed as well.
            while (childFrames != null && childFrames.Count > 0)
            {
                var childFrame = childFrames[0];
                childFrames.RemoveAt(0);
                childFrame.Close();
            }
        }

        private void CloseFromFrame()
        {
            if (fromFrame != null)
            {
                // The link is cleared before Close is called, so a chain of fromFrame links that
                // leads back here cannot recurse into this frame again.
                Frame f = fromFrame;
                fromFrame = null;
                f.Close();
            }
        }

        /// <summary>
        /// 离开父窗体
        /// </summary>
        private void LeaveParentFrame()
        {
            if (parentFrame != null)
            {
                parentFrame.RemoveChildFrame(this);
                parentFrame = null;
            }
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="arg"></param>
        public virtual void Show(object[] arg)
        {
            // Only this overload subscribes events; the parameterless Show activates the panel
            // without them.
            Show();
            RegisterEvent();
        }

        public virtual void Hide()
        {
            // Only deactivates the panel: state stays Show and events stay subscribed, so IsHide
            // becomes true while the frame still counts as open.
            panel.SetActive(false);
        }


        public virtual void Show()
        {
            panel.SetActive(true);
            state = FrameState.Show;
        }

        /// <summary>
        /// Reactivates this panel and then every child recursively, marking each one Show;
        /// isFromShow is only passed down here.
        /// </summary>
        public virtual void ToTopRefresh(bool isFromShow)
        {
            panel.SetActive(true);
            state = FrameState.Show;
            if (childFrames != null && childFrames.Count > 0)
            {
                for (int i = 0; i < childFrames.Count; i++)
                {
                    childFrames[i].ToTopRefresh(isFromShow);
                }
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public virtual void Close()
        {
            if (state == FrameState.Close)
                return;
            
            CloseFromFrame();
            // Close also closes the fromFrame, whereas Back on its own only clears that reference
            // at the end.
            Back();
            
        }

        /// <summary>
        /// 返回
        /// </summary>
        public virtual void Back()
        {
            if (state == FrameState.Close)
                return;

            if (null != panel) panel.SetActive(false);

            // State becomes Close before the children close and the parent is left, so any
            // re-entrant Close or Back on this frame returns at the guard.
            state = FrameState.Close;

            CloseChildFrame();
            LeaveParentFrame();

            // UIManager is notified only after the children are closed and the frame has left its
            // parent; events are removed and the canvas handed back afterwards.
            UIManager.Instance.FrameAdjust(this);

            RemoveAllRegister();

            UIManager.Instance.BackCanvas(this);

            fromFrame = null;
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public virtual void Destroy()
        {
            if (state == FrameState.Destroy)
                return;

            // Close runs while state is still Show or Close, so the full Back sequence executes
            // before state becomes Destroy; a second Destroy returns at the guard.
            Close();
            state = FrameState.Destroy;

            if (null != panel) UnityEngine.Object.Destroy(panel);

            prefab = null;
            panel = null;

            // The frame type is reported to UIManager after the panel has been destroyed and the
            // prefab and panel references cleared.
            UIManager.Instance.DestroyFrame(frameType);

            if (eventDic!=null)
            {
                eventDic.Clear();
                eventDic = null;
            }
        }
    }
}
