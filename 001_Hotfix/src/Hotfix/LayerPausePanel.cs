/*
 * Shows a transition screen while the battle moves to the next layer. Show restarts a 3-second
 * timer, and FixedUpdate advances it and updates the percentage. At 20%, 40% and 70% of the timer,
 * FixedUpdate clears the level and caches, loads the random map, and preloads, in that order. Once
 * the timer is full, the panel closes and the battle starts. The tunnel effect is created in Init,
 * toggled by Show and Close, and destroyed in Destroy.
 */
using GameHotfix;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

#pragma warning disable 649
namespace Hotfix
{
    /// <summary>
    /// 跳层加载界面
    /// </summary>
    public class LayerPausePanel : Frame,IReferenceCollector
    {
        public Text txt_countdown;
        public Text txt_level;
        public Text txt_tip;
        private float time;
        private float passTime;
        /// <summary>
        /// Stage counter from 0 to 3. Each stage advances it, so each stage runs once per Show.
        /// </summary>
        private int step = 0;
        private GameObject prefab;
        private GameObject fx;
        #region Rc
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            txt_countdown = Rc.Get<GameObject>("txt_countdown").GetComponent<Text>();
            txt_level = Rc.Get<GameObject>("txt_level").GetComponent<Text>();
            txt_tip = Rc.Get<GameObject>("txt_tip").GetComponent<Text>();
        }
        public void ClearData()
        {
            txt_countdown = null;
            txt_level = null;
            txt_tip = null;
        }
        #endregion
        public override void Init()
        {
            base.Init();
            prefab = BundleManager.Instance.LoadAsset<GameObject>("Prefab/Units_ab_sg/Warp_Tunnel.prefab");
            fx = GameObject.Instantiate(prefab);
            // Places the effect at ShowToUiCtl's target position.
            fx.transform.position = ShowToUiCtl.Instance.targetPos.transform.position;
        }

        public override void Close()
        {
            base.Close();
            if (fx != null)
            {
                fx.SetActive(false);
            }
        }
        public override void Destroy()
        {
            base.Destroy();
            prefab = null;
            if(fx!=null)
            {
                GameObject.DestroyImmediate(fx);
            }
            
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            time = 3f;
            step = 0;
            passTime = 0;
            if (fx != null)
            {
                fx.SetActive(true);
            }
            txt_countdown.text = "0%";
            // The text names the next level from levelCf's Id and Id2.
            txt_level.text = string.Format("正在通往 {0}关{1}层", Battle.BattleManager.Instance.levelCf.Id, Battle.BattleManager.Instance.levelCf.Id2);
            txt_tip.text = Helper.GetLevelTip(Helper.GetRandom(1,4));
        }


        public override void FixedUpdate()
        {
            base.FixedUpdate();
            passTime += Time.fixedDeltaTime;
            // For example, 1.5 seconds out of 3 shows 50%.
            txt_countdown.text = ((int)(passTime / time * 100)).ToString() + "%";
            // The branches are else-if, so at most one stage runs per tick. With time = 3, the
            // thresholds fall at 0.6 s, 1.2 s and 2.1 s, and the finish at 3 s.
            if (step == 0 && passTime > time * 0.2)
            {
                Battle.BattleManager.Instance.LevelClear();
                GameObjectPoolManager.Instance.ClearCache(true);
                Level.RandomMapTool.Clear();
                // Forces a collection after the level, the pooled objects and the random-map data
                // have been cleared.
                System.GC.Collect();
                step = 1;
            }
            else if (step == 1 &&passTime > time*0.4f)
            {
                Battle.BattleManager.Instance.LoadRandomMap(Battle.BattleManager.Instance.levelCf.Id, Battle.BattleManager.Instance.levelCf.Id2);
                step = 2;
            }
            else if (step == 2 && passTime > time * 0.7f)
            {
                Battle.BattleManager.Instance.Preloading(Battle.BattleManager.Instance.levelCf.Id, Battle.BattleManager.Instance.levelCf.Id2);
                step = 3;
            }
            else if (passTime >= time && step == 3)
            {
                this.Close();
                // Closes first, then starts the battle.
                Battle.BattleManager.Instance.Start();
            }
        }

      
    }
}
