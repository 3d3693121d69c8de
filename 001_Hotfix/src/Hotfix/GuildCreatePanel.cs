/*
 * Form for founding a guild from a name and a declaration. The create button runs local checks
 * first, in order: the cooldown since leaving a guild, the allowed name length, and the required
 * attributes from the configuration. It then hands the configured cost and CreateGuild to
 * Helper.CostAsset. CreateGuild sends the request, and on success it loads the returned guild data
 * into GuildSystem, opens the guild panel and closes both the guild list and this form.
 */
using Hotfix.Config;
using Data;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GuildCreatePanel : Frame, IReferenceCollector
    {
        public Button btn_close;
        public Button btn_create;
        public InputField Input_Name;
        public InputField Input_Des;

        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            btn_create = Rc.Get<GameObject>("btn_create").GetComponent<Button>();
            Input_Name = Rc.Get<GameObject>("Input_Name").GetComponent<InputField>();
            Input_Des = Rc.Get<GameObject>("Input_Des").GetComponent<InputField>();
        }

        public void ClearData()
        {
            if(this.btn_close != null)
            {
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            if(this.btn_create != null)
            {
                this.btn_create.onClick.RemoveAllListeners();
            }
            this.btn_create = null;
            if(this.Input_Name != null)
            {
                this.Input_Name.onValueChanged.RemoveAllListeners();
            }
            this.Input_Name = null;
            if(this.Input_Des != null)
            {
                this.Input_Des.onValueChanged.RemoveAllListeners();
            }
            this.Input_Des = null;
        }

        public override void Init()
        {
            base.Init();
            this.btn_close.onClick.AddListener(this.Close);
            this.btn_create.onClick.AddListener(this.OnclickCreate);
        }

        /// <summary>
        /// Both inputs are emptied each time the form opens, so text typed earlier is not carried
        /// over.
        /// </summary>
        public override void Show(object[] arg)
        {
            base.Show(arg);
            this.Input_Des.text = "";
            this.Input_Name.text = "";
        }

        /// <summary>
        /// Each failed check shows a hint and returns, and the first failure stops the rest. The
        /// cooldown config value is multiplied by 1000 before it is compared with the gameTime
        /// difference. With i1 = 60, a difference below 60000 is rejected, and the hint is given
        /// the unscaled 60.
        /// </summary>
        private void OnclickCreate()
        {
            ConstConfig cof = ConfigManager.Instance.Get<ConstConfig>((int)eConstId.LeaveGuildTime);
            if(Game.gameTime - Game.localPlayer.baseInfo.LeaveGuildTime < cof.i1 *1000L)
            {
                Helper.ShowHint(string.Format(Helper.GetStringByKey("guild_join_cd"), Helper.TimeToString(cof.i1)));
                return;
            }
            ConstConfig cof2 = ConfigManager.Instance.Get<ConstConfig>((int)eConstId.NameLength);
            // Both limits are inclusive. With a1 = [2, 8], names of 2 to 8 characters pass, while
            // 1 or 9 characters are rejected.
            if(cof2.a1[0]> this.Input_Name.text.Length || cof2.a1[1]< this.Input_Name.text.Length)
            {
                Helper.ShowHint(string.Format(Helper.GetStringByKey("guild_name_limit"), cof2.a1[0], cof2.a1[1]));
                return;
            }
            if (!Helper.IsEnoughtAttr(ConfigManager.Instance.Get<ConstConfig>((int)eConstId.GuildNeed).a1, true))
                return;
            // No request is sent here. CreateGuild is passed to Helper.CostAsset together with the
            // GuildCost list and a label.
            Helper.CostAsset(ConfigManager.Instance.Get<ConstConfig>((int)eConstId.GuildCost).a1,this.CreateGuild, "创建公会");
            
        }

        /// <summary>
        /// The name and declaration are read when the request is built, not when the button was
        /// pressed. On success, GuildSystem is set up with the base info, detail and members in the
        /// response before GuildPanel is shown. A nonzero ErrorCode is passed to Helper.ShowHint.
        /// </summary>
        private async void CreateGuild()
        {
            C2S_CreateGuildRequest req = new C2S_CreateGuildRequest();
            req.GuildName = Input_Name.text;
            req.Declaration = Input_Des.text;
            S2C_CreateGuildResponse rsp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as S2C_CreateGuildResponse;
            if(rsp!=null)
            {
                if(rsp.ErrorCode==0)
                {
                    SystemManager.Get<GuildSystem>().Init(rsp.BaseInfo, rsp.Detail, rsp.Members);
                    UIManager.Instance.Show(FrameType.GuildPanel);
                    UIManager.Instance.CloseFrame(FrameType.GuildListPanel);
                    this.Close();
                }
                else
                {
                    Helper.ShowHint(rsp.ErrorCode);
                }
            }
        }
    }
}
