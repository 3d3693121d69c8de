/*
 * City scene. Entering sets the player's view to City, opens the hover and main panels, fires the
 * story and guidance triggers and plays music. It then starts idle battling and offers to resume a
 * recorded battle. Leaving resets the view, stops all sound and disposes BattleManager. The finger
 * and drag handlers, joined to the main camera's FingerGestures detectors while in the city, track
 * which map object a press lands on.
 */
using System;
using UnityEngine;
using DG.Tweening;
using TouchScript.Gestures;
using TouchScript.Gestures.TransformGestures;
using TouchScript.Hit;
using TouchScript.Pointers;
using Hotfix.Config;
using Object = UnityEngine.Object;
using Hotfix.Battle;
using Data;

namespace Hotfix
{
    public class CityScene : GameScene
    {
        private Camera camera;
        private Ray ray;
        private RaycastHit hitInfo;
        private TBPan tBPan;

        /// <summary>
        /// The object hit when the finger went down. It is reset on every press and on any drag
        /// update, so a drag never leaves a click behind.
        /// </summary>
        private GameObject click;

        public override void Clear()
        {

        }
        public override void Update()
        {
        }
        /// <summary>
        /// 拖拽
        /// </summary>
        private void OnDrag(DragGesture gesture)
        {
            //拖动取消点击
            if (gesture.Phase == ContinuousGesturePhase.Updated)
            {
                click = null;
            }
        }
        /// <summary>
        /// 手指按下
        /// </summary>
        /// <param name="downEvent"></param>
        private void OnFingerDown(FingerDownEvent downEvent)
        {
            click = null;
            // A press over UI returns before any panel closes or any raycast runs, so click stays
            // null.
            if (Helper.IsPointUIGameObject(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
            {
                return;
            }
            // Any press on the map closes the building function panel, whether or not something is
            // hit.
            UIManager.Instance.CloseFrame(FrameType.BuildingFuncPanel);

            //下方无UIGameObject直接射线检测地图
            ray = camera.ScreenPointToRay(Input.mousePosition);
            // Only colliders on ConstDefine.objMask within 1000 units can become the clicked
            // object.
            if (Physics.Raycast(ray, out hitInfo, 1000f, ConstDefine.objMask))
            {
                click = hitInfo.collider.gameObject;
            }
        }
        /// <summary>
        /// 手指抬起
        /// </summary>
        /// <param name="upEvent"></param>
        private void OnFingerUp(FingerUpEvent upEvent)
        {
            if(Helper.IsPointUIGameObject(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
            {
                return;
            }
            ray = camera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitInfo, 1000f, ConstDefine.objMask))
            {
                return;
            }
        }


        public override void Init()
        {
            base.Init();
        }
        public override void Enter()
        {
            Game.localPlayer.playerView = PlayerView.City;
            camera = Camera.main;
            tBPan = camera.GetComponent<TBPan>();
            camera.GetComponent<FingerDownDetector>().OnFingerDown += OnFingerDown;
            camera.GetComponent<FingerUpDetector>().OnFingerUp += OnFingerUp;
            camera.GetComponent<DragRecognizer>().OnGesture += OnDrag;

            //显示主页面UI
            UIManager.Instance.Show(FrameType.HoverPanel);

            //打开主面板UI
            UIManager.Instance.Show(FrameType.MainPanel);

            //触发故事
            Game.localPlayer.TriggerStory(StoryTriggerType.Enter_Scene, (int)Game.localPlayer.playerView);

            //显示引导
            Game.localPlayer.TriggerGuidance();

            //播放背景音乐
            Helper.PlaySound((int)UIBGSoundId._1002);

            RefreshGuaJi();

            // The resume panel opens only when the hero data says a battle is running and a level
            // record exists.
            if (Game.localPlayer.heroData.IsBattling && Game.localPlayer.heroData.LevelRecord != null)
            {
                UIManager.Instance.Show(FrameType.GoOnRecordBattlePanel);
            }
        }

        public override void Leave()
        {
            Game.localPlayer.playerView = PlayerView.None;
            camera.GetComponent<FingerDownDetector>().OnFingerDown -= OnFingerDown;
            camera.GetComponent<FingerUpDetector>().OnFingerUp -= OnFingerUp;
            camera.GetComponent<DragRecognizer>().OnGesture -= OnDrag;

            // The idle battle started by RefreshGuaJi is torn down by the BattleManager call
            // below.
            Clear();
            Helper.StopAllSound();

            BattleManager.Instance.Disposer();
        }
        public override void Refresh()
        {
            RefreshScene();
        }
        public void RefreshScene()
        {
            Clear();
        }

        /// <summary>
        /// The config is looked up by the current level and layer ids. Its Id and HangUpLayer feed
        /// every call. Start runs last, after the map has been preloaded and loaded and the manager
        /// initialised.
        /// </summary>
        public void RefreshGuaJi()
        {
            SceneLevelConfig sceneLevelConfig = Hotfix.Config.ConfigManager.Instance.Get<SceneLevelConfig>((int)Game.localPlayer.baseInfo.CurLevelId, 
                (int)Game.localPlayer.baseInfo.CurLayerId);
            //预加载地图
            BattleManager.Instance.Preloading(sceneLevelConfig.Id, sceneLevelConfig.HangUpLayer);
            //加载地图
            BattleManager.Instance.LoadRandomMap(sceneLevelConfig.Id, sceneLevelConfig.HangUpLayer);
            //初始化
            BattleManager.Instance.Init(sceneLevelConfig.Id, sceneLevelConfig.HangUpLayer);
            //开始挂机
            BattleManager.Instance.Start();
        }
    }
}
