/*
 * Guild settings dialog for editing the guild name, description and join conditions. Each save
 * button first finds the local player in GuildSystem via FindMember, then checks
 * Helper.IsCanGuildOp with the matching GuildOpType and the member's Job. A player missing from
 * the member list is ignored silently, and a player without rights gets a hint. The name change is
 * an awaited request that reports the server's error code; description and conditions are one-way
 * messages followed at once by a completion hint.
 */
using Data;
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
    public class GuildSetPanel : Frame, IReferenceCollector
    {
        public Button btn_close;
        public Button btn_saveName;
        public Button btn_saveDes;
        public Button btn_saveCondition;
        public InputField input_name;
        public InputField Input_des;
        public InputField input_castleLv;
        public InputField input_war;
        public ReferenceCollector Rc { get; set; }
        /// <summary>
        /// Keys must match GameObjects stored in the collector. Init adds listeners to the four
        /// buttons assigned here, so it requires this call first.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.btn_close = this.Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            this.btn_saveName = this.Rc.Get<GameObject>("btn_saveName").GetComponent<Button>();
            this.btn_saveDes = this.Rc.Get<GameObject>("btn_saveDes").GetComponent<Button>();
            this.btn_saveCondition = this.Rc.Get<GameObject>("btn_saveCondition").GetComponent<Button>();
            this.input_name = this.Rc.Get<GameObject>("input_name").GetComponent<InputField>();
            this.Input_des = this.Rc.Get<GameObject>("Input_des").GetComponent<InputField>();
            this.input_castleLv = this.Rc.Get<GameObject>("input_castleLv").GetComponent<InputField>();
            this.input_war = this.Rc.Get<GameObject>("input_war").GetComponent<InputField>();
        }
        /// <summary>
        /// Also removes onValueChanged listeners from the four input fields; each reference is
        /// nulled only after its listeners are gone.
        /// </summary>
        public void ClearData()
        {
            if (this.btn_close != null)
            {
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            if (this.btn_saveName != null)
            {
                this.btn_saveName.onClick.RemoveAllListeners();
            }
            this.btn_saveName = null;
            if (this.btn_saveDes != null)
            {
                this.btn_saveDes.onClick.RemoveAllListeners();
            }
            this.btn_saveDes = null;
            if (this.btn_saveCondition != null)
            {
                this.btn_saveCondition.onClick.RemoveAllListeners();
            }
            this.btn_saveCondition = null;
            if (this.input_name != null)
            {
                this.input_name.onValueChanged.RemoveAllListeners();
            }
            this.input_name = null;
            if (this.Input_des != null)
            {
                this.Input_des.onValueChanged.RemoveAllListeners();
            }
            this.Input_des = null;
            if (this.input_castleLv != null)
            {
                this.input_castleLv.onValueChanged.RemoveAllListeners();
            }
            this.input_castleLv = null;
            if (this.input_war != null)
            {
                this.input_war.onValueChanged.RemoveAllListeners();
            }
            this.input_war = null;
        }
        public override void Init()
        {
            base.Init();
            this.btn_close.onClick.AddListener(this.Close);
            this.btn_saveCondition.onClick.AddListener(this.OnclickSaveCondition);
            this.btn_saveDes.onClick.AddListener(this.OnclickSaveGuildDes);
            this.btn_saveName.onClick.AddListener(this.OnclickSaveGuildName);
            // Leaves through Back if the guild is deleted while the dialog is open.
            this.AddRegister(EventIdType.DeleteGuild, this.DeleteEvent);
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            this.Refresh();
        }
        private void DeleteEvent(EventPackage package)
        {
            this.Back();
        }
        /// <summary>
        /// Only the castle level and war inputs are reset here; the name and description fields
        /// keep whatever text they already hold.
        /// </summary>
        public void Refresh()
        {
            GuildSystem system = SystemManager.Get<GuildSystem>();
            this.input_castleLv.text = system.base_info.MinLv.ToString();
            this.input_war.text = system.base_info.MinWar.ToString();
        }
        private async void OnclickSaveGuildName()
        {
            // ConstConfig entry 75 gives the allowed name length as a1[0] (minimum) and a1[1]
            // (maximum), both inclusive. With a1 = {2, 6}, a 1- or 7-character name is rejected
            // with the hint, and lengths 2 to 6 pass.
            ConstConfig config = ConfigManager.Instance.Get<ConstConfig>(75);
            if (((config.a1[0] > this.input_name.text.Length) || (config.a1[1] < this.input_name.text.Length)))
            {
                Helper.ShowHint(string.Format(Helper.GetStringByKey("guild_name_limit"), config.a1[0], config.a1[1]));
                return;
            }
            // The length check runs before the permission check, so an out-of-range name shows the
            // length hint even to a member without rights.
            GuildMember_DBComponent info = SystemManager.Get<GuildSystem>().FindMember(Game.localPlayer.id);
            if (info == null)
            {
                return;
            }
            if (!Helper.IsCanGuildOp(GuildOpType.ModifyName, info.Job))
            {
                Helper.ShowHint("无权限执行操作!");
                return;
            }
            C2S_ModifyGuildNameRequest request = new C2S_ModifyGuildNameRequest();
            request.GuildId = Game.localPlayer.baseInfo.GuildId;
            request.Name = input_name.text;
            // This is an awaited round trip on the Gate session. A null or wrongly typed response
            // shows nothing, and a non-zero ErrorCode is passed to ShowHint.
            S2C_ModifyGuildNameResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as S2C_ModifyGuildNameResponse;
            if (((response != null) && (response.ErrorCode == 0)))
            {
                Helper.ShowHint("操作成功!");
                return;
            }
            if (response != null)
            {
                Helper.ShowHint(response.ErrorCode);
            }
        }
        private void OnclickSaveGuildDes()
        {
            GuildMember_DBComponent info = SystemManager.Get<GuildSystem>().FindMember(Game.localPlayer.id);
            if (info == null)
            {
                return;
            }
            if (!Helper.IsCanGuildOp(GuildOpType.ModifyDes, info.Job))
            {
                Helper.ShowHint("无权限执行操作!");
                return;
            }
            C2S_ModifyGuildDesMessage message = new C2S_ModifyGuildDesMessage();
            message.GuildId = Game.localPlayer.baseInfo.GuildId;
            message.Des = Input_des.text;
            // The hint follows Send directly with no response check, so it appears however the
            // server handles the message.
            ClientNetwork.Instance.Send(message, SessionType.Gate);
            Helper.ShowHint("操作完成!");
        }
        private void OnclickSaveCondition()
        {
            GuildMember_DBComponent info = SystemManager.Get<GuildSystem>().FindMember(Game.localPlayer.id);
            if (info == null)
            {
                return;
            }
            if (!Helper.IsCanGuildOp(GuildOpType.ModifyCondition, info.Job))
            {
                Helper.ShowHint("无权限执行操作!");
                return;
            }
            C2S_ModifyGuildJoinConditionMessage message = new C2S_ModifyGuildJoinConditionMessage();
            message.GuildId = Game.localPlayer.baseInfo.GuildId;
            // Both values default to 0, so an empty field sends 0. For example, castle level ""
            // and war "1500" send MinLv 0 and MinWar 1500.
            int minLv = 0;
            int minWar = 0;
            // A non-empty field that is not an int, such as "abc", aborts the save and restores
            // both inputs from base_info. The || short-circuits, so the war field is not parsed
            // once the castle level fails.
            if ((!string.IsNullOrEmpty(input_castleLv.text) && !int.TryParse(input_castleLv.text, out minLv)) || (!string.IsNullOrEmpty(input_war.text) && !int.TryParse(input_war.text, out minWar)))
            {
                this.Refresh();
                return;
            }
            message.MinLv = minLv;
            message.MinWar = minWar;
            ClientNetwork.Instance.Send(message, SessionType.Gate);
            Helper.ShowHint("操作完成!");
        }
    }
}
