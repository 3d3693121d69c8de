/*
 * Asks the player whether to resume a recorded battle. Both buttons send a
 * C2G_GoOnRecordBattleRequest to the Gate session and differ only in IsGoOn. Declining clears the
 * local battle state and closes the panel. Accepting leaves the current scene and loads the
 * "Level3" battle scene. A null response or a nonzero ErrorCode leaves everything as it was.
 */
using Config;
using Data;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GoOnRecordBattlePanel : Frame, IReferenceCollector
    {

        public Button btn_close;
        public Button btn_go;
        public ReferenceCollector Rc { get; set; }

        /// <summary>
        /// Init adds listeners straight to btn_close and btn_go, so this lookup must have run
        /// before Init.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            btn_go = Rc.Get<GameObject>("btn_go").GetComponent<Button>();
        }

        public void ClearData()
        {
            if(this.btn_close != null)
            {
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            if(this.btn_go != null)
            {
                this.btn_go.onClick.RemoveAllListeners();
            }
            this.btn_go = null;
        }

        public override void Init()
        {
            base.Init();
            this.btn_close.onClick.AddListener(this.OnclickCancle);
            this.btn_go.onClick.AddListener(this.OnclickGo);
        }

        /// <summary>
        /// Sends IsGoOn = false. Only after the server accepts are IsBattling and LevelRecord reset
        /// on the local hero data, so the client stays in step with the server's view of the
        /// unfinished battle.
        /// </summary>
        private async void OnclickCancle()
        {
            C2G_GoOnRecordBattleRequest req = new C2G_GoOnRecordBattleRequest();
            req.IsGoOn = false;
            G2C_GoOnRecordBattleResponse rsp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_GoOnRecordBattleResponse;
            if(rsp!=null)
            {
                if(rsp.ErrorCode==0)
                {
                    Game.localPlayer.heroData.IsBattling = false;
                    Game.localPlayer.heroData.LevelRecord = null;
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Sends IsGoOn = true. On ErrorCode 0 it calls GameSceneManager.Leave before
        /// Helper.SwitchToBattleScene, so the current scene is exited before the battle scene
        /// loads.
        /// </summary>
        private async void OnclickGo()
        {
            C2G_GoOnRecordBattleRequest req = new C2G_GoOnRecordBattleRequest();
            req.IsGoOn = true;
            G2C_GoOnRecordBattleResponse rsp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_GoOnRecordBattleResponse;
            if (rsp != null)
            {
                if (rsp.ErrorCode == 0)
                {
                    GameSceneManager.Leave();
                    Helper.SwitchToBattleScene("Level3");
                }
            }
        }
    }
}
