// Stand-ins for the Unity plug-ins the code names: Unity Ads (the ad service reports every Show
// as finished), TextMesh Pro, DOTween (tweens advance each frame, onComplete fires), SuperScrollView
// (the list asks its callback for the items it shows and makes them from its item templates),
// FingerGestures, Easy Touch's ETCJoystick (fed by the Player's `joystick`), Forge3D's F3DBeam,
// Mesh Baker, NativeGallery (writes the file), NavMesh (agents move toward their destination)
// and LocalNavMeshBuilder. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public struct Scene
    {
        public string name;
        public bool IsValid() => name != null;
        public int buildIndex;
    }
    public static class SceneManager
    {
        static Scene active = new Scene { name = "Main" };
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) => LoadScene(name, LoadSceneMode.Single);
        /// <summary>
        /// Unlike Unity, which loads the scene at the end of the frame, this stub swaps the active
        /// scene and raises sceneLoaded before LoadScene returns, and the new Scene keeps
        /// buildIndex 0.
        /// </summary>
        public static void LoadScene(string name, LoadSceneMode mode) { active = new Scene { name = name }; sceneLoaded?.Invoke(active, mode); }
        public static AsyncOperation LoadSceneAsync(string name) { LoadScene(name); return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode) { LoadScene(name, mode); return new AsyncOperation(); }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }
    /// <summary>Ad service stand-in: per-placement loading is off (Initialize's default), so every placement is ready once initialized. Show reports Finished.</summary>
    public static class Advertisement
    {
        static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }
        public static void Initialize(string gameId) => Initialize(gameId, false);
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
        public static void AddListener(IUnityAdsListener l) { if (!listeners.Contains(l)) listeners.Add(l); }
        public static void RemoveListener(IUnityAdsListener l) => listeners.Remove(l);
        public static void Load(string placementId) { foreach (var l in listeners.ToList()) l.OnUnityAdsReady(placementId); }
        public static bool IsReady(string placementId) => isInitialized;
        /// <summary>
        /// Unlike the real service, which can report Skipped or Failed, every Show here reports
        /// start and then Finished at once, to a copy of the listener list so a listener may remove
        /// itself.
        /// </summary>
        public static void Show(string placementId)
        {
            foreach (var l in listeners.ToList()) l.OnUnityAdsDidStart(placementId);
            foreach (var l in listeners.ToList()) l.OnUnityAdsDidFinish(placementId, ShowResult.Finished);
        }
    }
}

namespace UnityEngine.AI
{
    public struct NavMeshHit { public Vector3 position, normal; public float distance; public bool hit; }
    public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

    /// <summary>No walkable mesh is baked here: the whole ground plane is open.</summary>
    public static class NavMesh
    {
        public const int AllAreas = -1;
        /// <summary>
        /// Returns false, so nothing ever blocks the line, with hit at the target; Unity returns
        /// true and stops the hit at a navmesh edge when the line leaves the mesh.
        /// </summary>
        public static bool Raycast(Vector3 source, Vector3 target, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = target, distance = Vector3.Distance(source, target) };
            return false;
        }
        /// <summary>
        /// Always succeeds at the source point itself, ignoring maxDistance and areaMask; Unity
        /// fails when no mesh lies within maxDistance.
        /// </summary>
        public static bool SamplePosition(Vector3 source, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = source, hit = true };
            return true;
        }
        public static void RemoveAllNavMeshData() { }
    }

    /// <summary>Moves toward its destination at its speed each frame.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 destinationField;
        bool hasPath;
        public float speed = 3.5f, angularSpeed = 120, acceleration = 8, stoppingDistance, radius = 0.5f, height = 2, baseOffset;
        public bool updatePosition = true, updateRotation = true, autoBraking = true, isStopped;
        public int avoidancePriority = 50, areaMask = -1;
        public ObstacleAvoidanceType obstacleAvoidanceType;
        public Vector3 velocity;
        public bool isOnNavMesh => enabled && gameObject.activeInHierarchy;
        public bool pathPending => false;
        public Vector3 nextPosition { get => transform.position; set => transform.position = value; }
        public Vector3 destination { get => destinationField; set => SetDestination(value); }
        public float remainingDistance => hasPath ? Vector3.Distance(Flat(transform.position), Flat(destinationField)) : 0;
        static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0, v.z);
        public bool SetDestination(Vector3 target)
        {
            destinationField = target; hasPath = true;
            Mover.Track(this);
            return true;
        }
        public bool Warp(Vector3 position) { transform.position = position; hasPath = false; return true; }
        public void ResetPath() { hasPath = false; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        public void Move(Vector3 offset) => transform.position += offset;
        /// <summary>
        /// Unlike Unity's agent, it walks a straight line on the XZ plane at full speed, keeping
        /// its height and ignoring acceleration, angularSpeed, stoppingDistance and avoidance; at
        /// speed 3.5 and 0.02 s a frame it moves 0.07, and a step that would reach the target snaps
        /// to it.
        /// </summary>
        internal void Tick()
        {
            if (!hasPath || isStopped || !isActiveAndEnabled) { velocity = Vector3.zero; return; }
            var to = Flat(destinationField) - Flat(transform.position);
            var step = speed * Time.deltaTime;
            if (to.magnitude <= step) { if (updatePosition) transform.position = new Vector3(destinationField.x, transform.position.y, destinationField.z); velocity = Vector3.zero; return; }
            velocity = to.normalized * speed;
            if (updatePosition) transform.position += to.normalized * step;
            if (updateRotation) transform.rotation = Quaternion.LookRotation(to);
        }

        sealed class Mover : MonoBehaviour
        {
            static Mover instance;
            readonly HashSet<NavMeshAgent> agents = new HashSet<NavMeshAgent>();
            public static void Track(NavMeshAgent a)
            {
                if (instance == null) instance = new GameObject("NavMeshAgents").AddComponent<Mover>();
                instance.agents.Add(a);
            }
            void Update()
            {
                agents.RemoveWhere(a => a == null);
                foreach (var a in agents.ToList()) a.Tick();
            }
        }
    }

    public class NavMeshObstacle : Behaviour { public bool carving; public Vector3 size, center; }
}

namespace TMPro
{
    public class TMP_TextElement { public int id; public uint unicode; public float scale = 1; }
    public class TMP_Sprite : TMP_TextElement { public string name; public int hashCode; }
    public class TMP_SpriteAsset : Object
    {
        public List<TMP_Sprite> spriteInfoList = new List<TMP_Sprite>();
        public Texture spriteSheet;
    }
    public class TMP_FontAsset : Object { }
    public class TMP_Text : Graphic
    {
        string _text = "";
        public virtual string text { get => _text; set => _text = value ?? ""; }
        public float fontSize = 36;
        public TMP_SpriteAsset spriteAsset;
        public TMP_FontAsset font;
        public bool richText = true, enableWordWrapping = true;
        /// <summary>
        /// Width is the character count times fontSize, not glyph metrics as in TextMesh Pro: 5
        /// characters at 36 give 180.
        /// </summary>
        public float preferredWidth => _text.Length * fontSize;
        public float preferredHeight => fontSize * 1.2f;
        public void SetText(string t) => text = t;
        public void ForceMeshUpdate() { }
    }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
    public class TMP_InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        string _text = "";
        public TMP_Text textComponent;
        public int characterLimit;
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent(), onSubmit = new SubmitEvent();
        public string text
        {
            get => _text;
            set
            {
                var v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == _text) return;
                _text = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }
        /// <summary>Console typing: the text changes, then editing ends.</summary>
        public void Type(string v) { text = v; onEndEdit.Invoke(_text); }
        public void ActivateInputField() { }
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, OutBack, InBack }
    public enum LoopType { Restart, Yoyo, Incremental }

    /// <summary>A tween advanced by the frame loop: it sets its value each frame and fires onComplete at the end.</summary>
    public class Tween
    {
        public TweenCallback onComplete, onUpdate, onKill;
        public object target, id;
        internal float duration, elapsed, delay;
        internal Action<float> apply;
        internal int loops = 1;
        internal bool killed, paused;
        public bool IsActive() => !killed;
        public bool IsPlaying() => !killed && !paused;
        internal bool Tick(float dt)
        {
            if (paused) return true;
            if (delay > 0) { delay -= dt; if (delay > 0) return true; dt = -delay; delay = 0; }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply?.Invoke(t);
            onUpdate?.Invoke();
            if (t < 1) return true;
            if (loops < 0 || --loops > 0) { elapsed = 0; return true; }
            killed = true;
            onComplete?.Invoke();
            return false;
        }
        public void Kill(bool complete = false) { if (killed) return; if (complete) { apply?.Invoke(1); onComplete?.Invoke(); } killed = true; onKill?.Invoke(); }
        public void Complete() => Kill(true);
        public void Pause() => paused = true;
        public void Play() => paused = false;
        public void Restart() { elapsed = 0; paused = false; }
    }
    public class Tweener : Tween { }
    public class Sequence : Tween
    {
        readonly List<Tween> parts = new List<Tween>();
        public Sequence Append(Tween t) { DOTween.Remove(t); parts.Add(t); duration += t.duration + t.delay; Rebuild(); return this; }
        public Sequence AppendInterval(float i) { duration += i; return this; }
        public Sequence AppendCallback(TweenCallback c) { var t = new Tweener { apply = p => { if (p >= 1) c(); } }; parts.Add(t); Rebuild(); return this; }
        void Rebuild()
        {
            apply = p =>
            {
                float at = p * duration, start = 0;
                foreach (var t in parts)
                {
                    float len = t.duration + t.delay;
                    if (at >= start && !t.killed) t.Tick(Math.Min(at - start, len) - (t.elapsed + 0));
                    start += len;
                }
            };
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static TweenRunner runner;
        sealed class TweenRunner : MonoBehaviour
        {
            void Update()
            {
                foreach (var t in tweens.ToList())
                {
                    if (t.killed || !t.Tick(Time.deltaTime)) tweens.Remove(t);
                }
            }
        }
        internal static T Add<T>(T t) where T : Tween
        {
            if (runner == null) runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            tweens.Add(t);
            return t;
        }
        internal static void Remove(Tween t) => tweens.Remove(t);
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float from = 0; bool started = false;
            return Add(new Tweener { duration = duration, apply = p => { if (!started) { from = getter(); started = true; } setter(from + (endValue - from) * p); } });
        }
        public static Sequence Sequence() => Add(new Sequence());
        public static int Kill(object targetOrId, bool complete = false)
        {
            var hit = tweens.Where(t => Equals(t.target, targetOrId) || Equals(t.id, targetOrId)).ToList();
            foreach (var t in hit) { t.Kill(complete); tweens.Remove(t); }
            return hit.Count;
        }
        public static int KillAll(bool complete = false) { var n = tweens.Count; foreach (var t in tweens.ToList()) t.Kill(complete); tweens.Clear(); return n; }
        internal static Tweener Make(object target, float duration, Action<float> apply) { var t = Add(new Tweener { duration = duration, apply = apply }); t.target = target; return t; }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        /// <summary>
        /// The ease is ignored, so every tween here runs linearly, where DOTween applies the chosen
        /// curve.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        /// <summary>
        /// LoopType is ignored, so every loop restarts from the start, where DOTween's Yoyo and
        /// Incremental modes run back or add on.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType type) where T : Tween { t.loops = loops; return t; }
        /// <summary>
        /// Ignored: tweens always advance by Time.deltaTime and follow timeScale, where DOTween
        /// with true uses unscaled time.
        /// </summary>
        public static T SetUpdate<T>(this T t, bool independentUpdate) where T : Tween => t;
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        /// <summary>
        /// Ignored: a finished tween is always killed and dropped, where DOTween with autoKill
        /// false keeps it for replay.
        /// </summary>
        public static T SetAutoKill<T>(this T t, bool autoKill = true) where T : Tween => t;
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) => t.Kill(complete);
    }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform tr, Func<Vector3> get, Action<Vector3> set, Vector3 end, float d)
        {
            Vector3 from = default; bool s = false;
            return DOTween.Make(tr, d, p => { if (!s) { from = get(); s = true; } set(Vector3.LerpUnclamped(from, end, p)); });
        }
        public static Tweener DOMove(this Transform t, Vector3 end, float d, bool snapping = false) => Move(t, () => t.position, v => t.position = v, end, d);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float d, bool snapping = false) => Move(t, () => t.localPosition, v => t.localPosition = v, end, d);
        public static Tweener DOLocalMoveX(this Transform t, float x, float d, bool snapping = false) => Move(t, () => t.localPosition, v => t.localPosition = v, new Vector3(x, t.localPosition.y, t.localPosition.z), d);
        public static Tweener DOLocalMoveY(this Transform t, float y, float d, bool snapping = false) => Move(t, () => t.localPosition, v => t.localPosition = v, new Vector3(t.localPosition.x, y, t.localPosition.z), d);
        public static Tweener DOScale(this Transform t, Vector3 end, float d) => Move(t, () => t.localScale, v => t.localScale = v, end, d);
        public static Tweener DOScale(this Transform t, float end, float d) => DOScale(t, Vector3.one * end, d);
        /// <summary>
        /// Euler angles are lerped per component and RotateMode is ignored; from 350 to 10 degrees
        /// this turns 340 degrees back, where DOTween's Fast mode turns 20.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float d, RotateMode mode = RotateMode.Fast) => Move(t, () => t.eulerAngles, v => t.eulerAngles = v, end, d);
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float d, RotateMode mode = RotateMode.Fast) => Move(t, () => t.localEulerAngles, v => t.localEulerAngles = v, end, d);
        public static int DOKill(this Component c, bool complete = false) => DOTween.Kill(c, complete);
    }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public static class DOTweenModuleUI
    {
        /// <summary>
        /// The start value is read when DOFade is called, not when the tween starts as in DOTween,
        /// so with SetDelay a change made during the delay is overwritten.
        /// </summary>
        public static Tweener DOFade(this CanvasGroup g, float end, float d) { float from = g.alpha; return DOTween.Make(g, d, p => g.alpha = from + (end - from) * p); }
        public static Tweener DOFade(this Graphic g, float end, float d) { float from = g.color.a; return DOTween.Make(g, d, p => { var c = g.color; c.a = from + (end - from) * p; g.color = c; }); }
        public static Tweener DOColor(this Graphic g, Color end, float d) { var from = g.color; return DOTween.Make(g, d, p => g.color = Color.Lerp(from, end, p)); }
        public static Tweener DOFillAmount(this Image i, float end, float d) { float from = i.fillAmount; return DOTween.Make(i, d, p => i.fillAmount = from + (end - from) * p); }
        public static Tweener DOAnchorPos(this RectTransform r, Vector2 end, float d, bool snapping = false) { var from = r.anchoredPosition; return DOTween.Make(r, d, p => r.anchoredPosition = from + (end - from) * p); }
        public static Tweener DOValue(this Slider s, float end, float d, bool snapping = false) { float from = s.value; return DOTween.Make(s, d, p => s.value = from + (end - from) * p); }
        /// <summary>
        /// Scramble mode and richText are ignored; it reveals the first length times progress
        /// characters, rounded down.
        /// </summary>
        public static Tweener DOText(this Text t, string end, float d, bool richText = true, ScrambleMode mode = ScrambleMode.None, string chars = null) => DOTween.Make(t, d, p => t.text = end.Substring(0, (int)(end.Length * p)));
    }
    public enum ScrambleMode { None, All }
}

namespace SuperScrollView
{
    public enum ItemCornerEnum { LeftBottom = 0, LeftTop, RightTop, RightBottom }
    public enum ListItemArrangeType { TopToBottom = 0, BottomToTop, LeftToRight, RightToLeft }

    public class LoopListViewInitParam
    {
        public float mSmoothDumpRate = 0.3f, mSnapFinishThreshold = 0.01f, mSnapVecThreshold = 145, mItemDefaultWithPaddingSize = 20;
        public static LoopListViewInitParam CopyDefaultInitParam() => new LoopListViewInitParam();
    }

    [Serializable]
    public class ItemPrefabConfData { public GameObject mItemPrefab; public float mPadding; public int mInitCreateCount; public float mStartPosOffset; }

    public class LoopListViewItem2 : MonoBehaviour
    {
        public object UserObjectData;
        public int ItemId, ItemIndex = -1;
        public bool IsInitHandlerCalled;
        public string ItemPrefabName;
        public float Padding;
        public LoopListView2 ParentListView;
        public RectTransform CachedRectTransform => (RectTransform)transform;
        public float ItemSize => ((RectTransform)transform).sizeDelta.y;
    }

    /// <summary>
    /// Shows every item of the list: each refresh hands the shown items back to a pool by prefab
    /// name and asks the callback for item 0..count-1. Templates are the item prefabs of
    /// mItemPrefabDataList, or else the children of the content that are not items yet.
    /// </summary>
    public class LoopListView2 : MonoBehaviour, UnityEngine.EventSystems.IBeginDragHandler, UnityEngine.EventSystems.IDragHandler, UnityEngine.EventSystems.IEndDragHandler
    {
        public List<ItemPrefabConfData> mItemPrefabDataList = new List<ItemPrefabConfData>();
        public ListItemArrangeType mArrangeType;
        public bool mSupportScrollBar = true, mItemSnapEnable;
        public Action mOnBeginDragAction, mOnDragingAction, mOnEndDragAction;
        public Action<LoopListView2, LoopListViewItem2> mOnSnapItemFinished, mOnSnapNearestChanged;
        Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex;
        readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
        readonly List<LoopListViewItem2> shown = new List<LoopListViewItem2>();
        readonly List<LoopListViewItem2> pool = new List<LoopListViewItem2>();
        int nextId;
        public int ItemTotalCount { get; private set; }
        public bool ListViewInited { get; private set; }
        public ScrollRect ScrollRect => GetComponent<ScrollRect>();
        public RectTransform ContainerTrans => ScrollRect?.content ?? (RectTransform)transform;
        public int ShownItemCount => shown.Count;
        public float ViewPortSize => ((RectTransform)(ScrollRect?.viewport ?? transform)).sizeDelta.y;
        public bool IsDraging { get; internal set; }
        public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData e) { IsDraging = true; mOnBeginDragAction?.Invoke(); }
        // Dragging the content up (a positive y) scrolls towards the last items, as far as they go past the viewport.
        float scroll;
        public void OnDrag(UnityEngine.EventSystems.PointerEventData e)
        {
            scroll = Mathf.Clamp(scroll + e.delta.y, 0, Math.Max(0, shown.Sum(x => x.ItemSize) - ViewPortSize));
            mOnDragingAction?.Invoke();
        }
        public void OnEndDrag(UnityEngine.EventSystems.PointerEventData e) { IsDraging = false; mOnEndDragAction?.Invoke(); }
        /// <summary>
        /// Always true here, whatever the scroll position.
        /// </summary>
        public bool IsBottom => true;

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex, LoopListViewInitParam initParam = null)
        {
            this.onGetItemByIndex = onGetItemByIndex;
            foreach (var d in mItemPrefabDataList) if (d.mItemPrefab != null) Template(d.mItemPrefab);
            foreach (Transform c in ContainerTrans) if (c.GetComponent<LoopListViewItem2>() == null || !templates.ContainsKey(c.name)) Template(c.gameObject);
            ListViewInited = true;
            // The items are asked for on the list's next update, unless a count is set before.
            ItemTotalCount = itemTotalCount;
            refreshPending = true;
        }

        bool refreshPending;
        void Update() { if (refreshPending) RefreshAllShownItem(); }

        void Template(GameObject go)
        {
            if (templates.ContainsKey(go.name)) return;
            templates[go.name] = go;
            if (go.transform.IsChildOf(transform)) go.SetActive(false);
        }

        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            var item = pool.FirstOrDefault(p => p.ItemPrefabName == itemPrefabName);
            if (item != null) pool.Remove(item);
            else
            {
                if (!templates.TryGetValue(itemPrefabName, out var template)) { Debug.LogError("LoopListView2: no item prefab " + itemPrefabName); return null; }
                var go = Instantiate(template, ContainerTrans);
                go.name = itemPrefabName;
                item = go.GetComponent<LoopListViewItem2>() ?? go.AddComponent<LoopListViewItem2>();
                item.ItemPrefabName = itemPrefabName;
                item.ItemId = ++nextId;
                item.ParentListView = this;
            }
            item.gameObject.SetActive(true);
            return item;
        }

        /// <summary>
        /// resetPos is ignored; the list always rebuilds every item from index 0.
        /// </summary>
        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            ItemTotalCount = itemCount;
            RefreshAllShownItem();
        }

        public void RefreshAllShownItem()
        {
            refreshPending = false;
            foreach (var s in shown) { s.gameObject.SetActive(false); pool.Add(s); }
            shown.Clear();
            if (onGetItemByIndex == null) return;
            for (int i = 0; i < ItemTotalCount; i++)
            {
                var item = onGetItemByIndex(this, i);
                if (item == null) break;
                item.ItemIndex = i;
                item.transform.SetAsLastSibling();
                shown.Add(item);
            }
        }

        public void RefreshItemByItemIndex(int itemIndex) => RefreshAllShownItem();
        public void ResetListView(bool resetPos = true) => RefreshAllShownItem();
        /// <summary>
        /// Does nothing: every item is already shown, and the scroll position is not moved.
        /// </summary>
        public void MovePanelToItemIndex(int itemIndex, float offset) { }
        public LoopListViewItem2 GetShownItemByItemIndex(int itemIndex) => shown.FirstOrDefault(s => s.ItemIndex == itemIndex);
        public LoopListViewItem2 GetShownItemByIndex(int index) => index >= 0 && index < shown.Count ? shown[index] : null;
        public Vector3 GetItemCornerPosInViewPort(LoopListViewItem2 item, ItemCornerEnum corner = ItemCornerEnum.LeftBottom)
        {
            float y = scroll;
            foreach (var s in shown) { if (s == item) break; y -= s.ItemSize; }
            return new Vector3(0, y - (corner == ItemCornerEnum.LeftBottom || corner == ItemCornerEnum.RightBottom ? item.ItemSize : 0), 0);
        }
        public void OnItemSizeChanged(int itemIndex) { }
        public void FinishSnapImmediately() { }
    }
}

// FingerGestures: gestures and finger events, raised by the Player's console on the detectors.
public enum ContinuousGesturePhase { None = 0, Started, Updated, Ended }
public enum GestureRecognitionState { Ready, Started, InProgress, Failed, Ended, Recognized = Ended }
public class Gesture
{
    public Vector2 Position, StartPosition;
    public GestureRecognitionState State;
    public GameObject Selection, StartSelection;
    public RaycastHit Hit;
    public int Fingers = 1;
    public float ElapsedTime;
}
public class ContinuousGesture : Gesture
{
    public ContinuousGesturePhase Phase
    {
        get
        {
            switch (State)
            {
                case GestureRecognitionState.Started: return ContinuousGesturePhase.Started;
                case GestureRecognitionState.InProgress: return ContinuousGesturePhase.Updated;
                case GestureRecognitionState.Ended: return ContinuousGesturePhase.Ended;
                default: return ContinuousGesturePhase.None;
            }
        }
    }
}
public class DragGesture : ContinuousGesture { public Vector2 DeltaMove, TotalMove; }
public class FingerEvent
{
    public Vector2 Position;
    public GameObject Selection;
    public RaycastHit Hit;
    public float ElapsedTime;
}
public class FingerDownEvent : FingerEvent { }
public class FingerUpEvent : FingerEvent { public float TimeHeldDown; }

public abstract class FingerEventDetector<T> : MonoBehaviour where T : FingerEvent
{
    public delegate void FingerEventHandler(T eventData);
}
// The console's click and drag on the object holding a detector or recognizer raise it.
public class FingerDownDetector : FingerEventDetector<FingerDownEvent>, UnityEngine.EventSystems.IPointerDownHandler
{
    public event FingerEventHandler OnFingerDown;
    public void Raise(FingerDownEvent e) => OnFingerDown?.Invoke(e);
    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData e) => Raise(new FingerDownEvent { Position = e.position, Selection = gameObject });
}
public class FingerUpDetector : FingerEventDetector<FingerUpEvent>, UnityEngine.EventSystems.IPointerUpHandler
{
    public event FingerEventHandler OnFingerUp;
    public void Raise(FingerUpEvent e) => OnFingerUp?.Invoke(e);
    public void OnPointerUp(UnityEngine.EventSystems.PointerEventData e) => Raise(new FingerUpEvent { Position = e.position, Selection = gameObject });
}
public abstract class GestureRecognizerTS<T> : MonoBehaviour where T : Gesture
{
    public delegate void GestureEventHandler(T gesture);
    public event GestureEventHandler OnGesture;
    public void Raise(T g) => OnGesture?.Invoke(g);
}
public class DragRecognizer : GestureRecognizerTS<DragGesture>, UnityEngine.EventSystems.IDragHandler
{
    public void OnDrag(UnityEngine.EventSystems.PointerEventData e) => Raise(new DragGesture { State = GestureRecognitionState.InProgress, DeltaMove = e.delta, Position = e.position });
}

/// <summary>Camera panning by drag; the console's drags on the scene move the camera.</summary>
public class TBPan : MonoBehaviour
{
    public float sensitivity = 1, smoothSpeed = 10;
    public Collider moveArea;
    public event Action<TBPan, Vector3> OnPan;
    public void Pan(Vector3 move) { if (!enabled) return; transform.position += move * sensitivity; OnPan?.Invoke(this, move); }
}

/// <summary>Easy Touch joystick, held by the Player's `joystick DX DY` until `joystick 0 0` lets go.</summary>
public class ETCJoystick : MonoBehaviour
{
    [Serializable] public class OnMoveStartHandler : UnityEvent { }
    [Serializable] public class OnMoveHandler : UnityEvent<Vector2> { }
    [Serializable] public class OnMoveEndHandler : UnityEvent { }
    public OnMoveStartHandler onMoveStart = new OnMoveStartHandler();
    public OnMoveHandler onMove = new OnMoveHandler();
    public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();
    public bool activated = true, visible = true;
    public Vector2 axis;
    public void Move(Vector2 delta)
    {
        if (delta == Vector2.zero) { axis = Vector2.zero; onMoveEnd.Invoke(); return; }
        if (axis == Vector2.zero) onMoveStart.Invoke();
        axis = delta;
        onMove.Invoke(delta);
    }
    // Held: the move goes on each frame until the stick is released.
    void Update() { if (axis != Vector2.zero) onMove.Invoke(axis); }
}

namespace Forge3D { internal static class Names { } }
/// <summary>A beam between two transforms; it keeps its ends.</summary>
public class F3DBeam : MonoBehaviour
{
    public enum ColliderType { BoxTarger, None }
    public Transform start, end;
    public ColliderType colliderType;
    public bool isOn;
    public void Set(ColliderType type, Transform startTran, Transform endTran, bool on) { colliderType = type; start = startTran; end = endTran; isOn = on; }
    public void Set(Transform endTran) { end = endTran; }
    public void Clear() { isOn = false; start = end = null; }
}

/// <summary>Mesh Baker: gathers the objects it is given into one result object.</summary>
public class MB3_MultiMeshBaker : MonoBehaviour
{
    public class Combiner { public GameObject resultSceneObject; public readonly List<GameObject> objects = new List<GameObject>(); }
    public Combiner meshCombiner = new Combiner();
    public bool AddDeleteGameObjects(GameObject[] add, GameObject[] delete, bool disableRendererInSource = true)
    {
        if (add != null) meshCombiner.objects.AddRange(add);
        if (delete != null) meshCombiner.objects.RemoveAll(delete.Contains);
        if (meshCombiner.resultSceneObject == null) { meshCombiner.resultSceneObject = new GameObject(name + "-mesh"); meshCombiner.resultSceneObject.transform.SetParent(transform, false); }
        return true;
    }
    /// <summary>
    /// Does nothing, so no combined mesh is built and the result object stays empty, where Mesh
    /// Baker builds the mesh on Apply.
    /// </summary>
    public void Apply() { }
    public void DestroyMesh() { meshCombiner.objects.Clear(); }
}

public static class NativeGallery
{
    public enum Permission { Denied = 0, Granted = 1, ShouldAsk = 2 }
    public delegate void MediaSaveCallback(bool success, string path);
    /// <summary>Writes the image into the album folder under Application.persistentDataPath.</summary>
    public static Permission SaveImageToGallery(Texture2D image, string album, string filename, MediaSaveCallback callback = null)
    {
        var dir = Path.Combine(Application.persistentDataPath, "Gallery", album);
        Directory.CreateDirectory(dir);
        var path = Path.Combine(dir, filename);
        File.WriteAllBytes(path, image.EncodeToPNG());
        callback?.Invoke(true, path);
        // Unlike the plugin, which saves into the device's photo gallery and can report Denied,
        // this always reports success and Granted.
        return Permission.Granted;
    }
}

/// <summary>NavMeshComponents' builder: no mesh is baked, the ground stays open.</summary>
public class LocalNavMeshBuilder : MonoBehaviour
{
    public Transform m_Tracked;
    public Vector3 m_Size = new Vector3(80, 20, 80);
    public void UpdateNavMesh(bool asyncUpdate = false) { }
}
