/*
 * Scene switching: GoScene shows LoadingPanel and runs the queued loading tasks one a frame,
 * those that belong before the switch first (the current scene is Loading meanwhile), then takes
 * down the frames of the scene left, makes the target scene current and runs the rest. weight is
 * the needTime of all queued tasks and CalculateWeight that of the ones left, which is what
 * LoadingPanel shows as progress. No engine scene is loaded: the game scenes are
 * GameScene objects that the Load*Task of each scene enters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Hotfix.Config;
using UnityEngine;

namespace Hotfix
{
    public abstract class LoadingTask
    {
        public float needTime;
        public bool isAsyn;
        public bool isDoAfterEnter;

        public LoadingTask(float needTime, bool isAsyn, bool isDoAfterEnter = false)
        {
            this.needTime = needTime;
            this.isAsyn = isAsyn;
            this.isDoAfterEnter = isDoAfterEnter;
        }

        public virtual void Do()
        {
        }

        public virtual Task Run()
        {
            Do();
            return Task.CompletedTask;
        }

        protected static void Enter(GameScene scene)
        {
            GameSceneManager.gameScene = scene;
            scene.Init();
            scene.Enter();
        }
    }

    public class SceneSkip
    {
        public static SceneSkip Instance { get; } = new SceneSkip();

        public SceneType curScene = SceneType.Login;
        public SceneType fromScene = SceneType.Login;
        public SceneType toScene = SceneType.Login;
        public float weight;
        public AsyncOperation async;
        private readonly List<LoadingTask> tasks = new List<LoadingTask>();

        public void ClearTask()
        {
            tasks.Clear();
            weight = 0;
        }

        public void AddTaskLoading(LoadingTask task)
        {
            tasks.Add(task);
            weight += task.needTime;
        }

        public float CalculateWeight()
        {
            return tasks.Sum(t => t.needTime);
        }

        public async void GoScene(SceneType sceneType, bool isShowLoading, string sceneName)
        {
            fromScene = curScene;
            toScene = sceneType;
            // While the tasks before the switch run, the current scene is the loading one (LoadingPanel shows progress then).
            curScene = SceneType.Loading;
            if (isShowLoading)
            {
                UIManager.Instance.Show(FrameType.LoadingPanel);
            }
            await RunTasks(false);
            UIManager.Instance.DestroyAllBut(FrameType.LoadingPanel);
            curScene = sceneType;
            await RunTasks(true);
            UIManager.Instance.CloseFrame(FrameType.LoadingPanel);
        }

        private async Task RunTasks(bool afterEnter)
        {
            foreach (var task in tasks.Where(t => t.isDoAfterEnter == afterEnter).ToList())
            {
                await Task.Yield();
                await task.Run();
                tasks.Remove(task);
            }
        }
    }

    public class LoadConfigTask : LoadingTask
    {
        public LoadConfigTask(float needTime, bool isAsyn, bool isDoAfterEnter = false) : base(needTime, isAsyn, isDoAfterEnter)
        {
        }

        public override void Do()
        {
            ConfigManager.Instance.Load(typeof(Init).Assembly.GetTypes().ToList(), false);
        }
    }

    public class GetPlayerInfoTask : LoadingTask
    {
        public GetPlayerInfoTask(float needTime, bool isAsyn, bool isDoAfterEnter = false) : base(needTime, isAsyn, isDoAfterEnter)
        {
        }

        public override async Task Run()
        {
            await Game.localPlayer.LoadPlayerInfo();
            SystemManager.Get<KnapsackSystem>();
            SystemManager.Get<MailSystem>();
            SystemManager.Get<ActivitySystem>();
            SystemManager.Get<GuildSystem>();
            SystemManager.Get<ReportSystem>();
            SystemManager.Get<TipEventSystem>();
            await Task.Yield();
            await SystemManager.LoadAll();
        }
    }

    public class LoadAtlaTask : LoadingTask
    {
        public LoadAtlaTask(float needTime, bool isAsyn, bool isDoAfterEnter = false) : base(needTime, isAsyn, isDoAfterEnter)
        {
        }
    }

    public class LoadCityTask : LoadingTask
    {
        public LoadCityTask(float needTime, bool isAsyn, bool isDoAfterEnter = false) : base(needTime, isAsyn, isDoAfterEnter)
        {
        }

        public override void Do()
        {
            Enter(new CityScene());
        }
    }

    public class LoadBattleTask : LoadingTask
    {
        public LoadBattleTask(float needTime, bool isAsyn, bool isDoAfterEnter = false) : base(needTime, isAsyn, isDoAfterEnter)
        {
        }

        public override void Do()
        {
            Enter(new BattleScene());
        }
    }

    public class LoadFieldTask : LoadingTask
    {
        public LoadFieldTask(float needTime, bool isAsyn, bool isDoAfterEnter = false) : base(needTime, isAsyn, isDoAfterEnter)
        {
        }

        public override void Do()
        {
            Enter(new MapScene());
        }
    }
}
