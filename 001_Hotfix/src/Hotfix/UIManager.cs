/*
 * Opens the frames: one canvas a ShowLayer under the UI root, the frame's layer read from its
 * FrameType (Layer_N spans N*1000 to N*1000+999; below 1000 is Layer_1). A frame is the class
 * named as its FrameType (Frame where there is none); its view is the prefab that its
 * AssetReferenceAttribute names, else Prefab/UI_ab_sg/<FrameType>.prefab. Show loads and inits a
 * frame once, puts its panel under the given parent, the parent frame's panel or its layer, and
 * shows it on top; a frame on a layer is then told it is on top (ToTopRefresh), and so is the one
 * below it when it closes. A scene switch destroys the frames but the loading screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    public class UIManager
    {
        private static UIManager instance;
        public static UIManager Instance => instance ?? (instance = new UIManager());

        private readonly Dictionary<FrameType, Frame> frames = new Dictionary<FrameType, Frame>();
        private readonly Canvas[] layers = new Canvas[(int)ShowLayer.Layer_None];
        public Camera UICamera;
        private readonly GameObject joystick;

        public UIManager()
        {
            GameObject root = new GameObject("UIRoot");
            GameObject.DontDestroyOnLoad(root);
            UICamera = root.AddComponent<Camera>();
            for (int i = 0; i < layers.Length; i++)
            {
                GameObject layer = new GameObject(((ShowLayer)i).ToString(), typeof(RectTransform));
                layer.transform.SetParent(root.transform, false);
                layers[i] = layer.AddComponent<Canvas>();
                layers[i].sortingOrder = i * 1000;
                layers[i].worldCamera = UICamera;
            }
            // The battle's joystick, which BattlePanel finds under the root and shows.
            GameObject joystickCanvas = new GameObject("JoystickCanvas", typeof(RectTransform), typeof(Canvas));
            joystickCanvas.transform.SetParent(root.transform, false);
            joystick = new GameObject("moveJoystick", typeof(RectTransform), typeof(ETCJoystick));
            joystick.transform.SetParent(joystickCanvas.transform, false);
        }

        public static ShowLayer LayerOf(FrameType frameType)
        {
            return (ShowLayer)Math.Max((int)frameType / 1000 - 1, 0);
        }

        public Frame Find(FrameType frameType)
        {
            frames.TryGetValue(frameType, out Frame frame);
            return frame;
        }

        public Frame Show(FrameType frameType, object[] args = null, Frame from = null, Transform parent = null,
            Frame parentFrame = null, ShowLayer layer = ShowLayer.Layer_None)
        {
            Frame frame = Find(frameType) ?? Load(frameType);
            if (frame == null)
            {
                return null;
            }
            frame.layer = layer == ShowLayer.Layer_None ? LayerOf(frameType) : layer;
            Canvas canvas = layers[(int)frame.layer];
            Transform under = parent != null ? parent : parentFrame != null ? parentFrame.panel.transform : canvas.transform;
            if (frame.panel.transform.parent != under)
            {
                frame.panel.transform.SetParent(under, false);
            }
            frame.canvas = parent == null && parentFrame == null ? canvas : null;
            frame.fromFrame = from;
            parentFrame?.AddChildFrame(frame);
            frame.panel.transform.SetAsLastSibling();
            frame.Show(args);
            if (frame.canvas != null)
            {
                frame.ToTopRefresh(true);
            }
            return frame;
        }

        private Frame Load(FrameType frameType)
        {
            Type type = typeof(UIManager).Assembly.GetType("Hotfix." + frameType) ?? typeof(Frame);
            var reference = (AssetReferenceAttribute)Attribute.GetCustomAttribute(type, typeof(AssetReferenceAttribute));
            string path = reference != null ? reference.path : $"Prefab/UI_ab_sg/{frameType}.prefab";
            GameObject prefab = BundleManager.Instance.LoadAsset<GameObject>(path);
            if (prefab == null)
            {
                return null;
            }
            Frame frame = (Frame)Activator.CreateInstance(type);
            frame.frameType = frameType;
            frame.prefab = prefab;
            frame.panel = UnityEngine.Object.Instantiate(prefab);
            frame.panel.name = frameType.ToString();
            frames[frameType] = frame;
            frame.Init();
            return frame;
        }

        public void CloseFrame(FrameType frameType)
        {
            Find(frameType)?.Close();
        }

        public void DestroyFrame(FrameType frameType)
        {
            frames.Remove(frameType);
        }

        /// <summary>
        /// After a frame on a layer closes, the frame now on top is refreshed: the top one of that layer,
        /// else of the nearest lower layer with a frame open.
        /// </summary>
        public void FrameAdjust(Frame frame)
        {
            if (frame.canvas == null || leavingScene)
            {
                return;
            }
            Frame top = null;
            for (int i = (int)frame.layer; i >= 0 && top == null; i--)
            {
                foreach (var other in frames.Values)
                {
                    if (other != frame && other.canvas == layers[i] && other.State == FrameState.Show
                        && (top == null || other.panel.transform.GetSiblingIndex() > top.panel.transform.GetSiblingIndex()))
                    {
                        top = other;
                    }
                }
            }
            top?.ToTopRefresh(false);
        }

        private bool leavingScene;

        /// <summary>Leaving a scene takes down the frames that it and its panels opened: all but the one kept (the loading screen).</summary>
        public void DestroyAllBut(FrameType keep)
        {
            leavingScene = true;
            foreach (var frame in new List<Frame>(frames.Values))
            {
                if (frame.frameType != keep)
                {
                    frame.Destroy();
                }
            }
            leavingScene = false;
            // The next scene's joystick is active again, as the scene brings it (BattlePanel finds it only active).
            joystick.SetActive(true);
        }

        public void BackCanvas(Frame frame)
        {
            frame.canvas = null;
        }

        public Rect SceneRect(Canvas canvas)
        {
            return ((RectTransform)canvas.transform).rect;
        }

        public void Update()
        {
            Tick(frame => frame.Update());
        }

        public void LateUpdate()
        {
            Tick(frame => frame.LateUpdate());
        }

        public void FixedUpdate()
        {
            Tick(frame => frame.FixedUpdate());
        }

        private void Tick(Action<Frame> tick)
        {
            foreach (var frame in new List<Frame>(frames.Values))
            {
                if (frame.State == FrameState.Show)
                {
                    tick(frame);
                }
            }
        }
    }
}
