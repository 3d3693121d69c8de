/*
 * Lets the player pick one entry from the sjs list of the ShenJiang activity config and sends that
 * choice to the server. Show clears the selection and calls Refresh. Refresh hides every existing
 * child of Content, fills or clones one child per sjs entry, marks the entry returned by
 * GetShenJiangIndex and shows the cost from switch_costs. Each child's button calls Select with
 * its own position, which moves the check mark and updates the large picture. OnclickSwtich sends
 * the selected position in a trigger request and closes the panel when ErrorCode is 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Data;
using Hotfix.Config;

namespace Hotfix
{
    public class ChouSwitchSJPanel : Frame, IReferenceCollector
    {
        private int select_index;//神将选择

        public Image sp_sj;
        public Button close_btn;
        public Button switch_btn;
        public Text txt_cost;
        public Image sp_cost;
        public GameObject shenjiang;
        public Transform Content;

        public override void Init()
        {
            base.Init();
            close_btn.onClick.AddListener(Close);
            switch_btn.onClick.AddListener(OnclickSwtich);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            // -1 means nothing is selected, so the first Select during Refresh skips turning off a
            // previous check mark.
            select_index = -1;
            Refresh();
        }

        private void Refresh()
        {
            ActivityInfo shenjiangActivity = SystemManager.Get<ActivitySystem>().FindByType(ActivityType.ShenJiang);
            Activity_ShenJiang config = shenjiangActivity.GetShenJiangConfig();
            // Hiding all children first keeps rows left over from a longer earlier list hidden;
            // Refresh(int, int) turns the rows still in use back on.
            for (int i = 0; i < Content.childCount; i++)
            {
                Content.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i < config.sjs.Length; i++)
            {
                Refresh(i, config.sjs[i]);
            }
            Select(shenjiangActivity.GetShenJiangIndex(config));
            // switch_costs[1] is shown as the amount, and switch_costs[0] is passed to GetIcon to
            // get the cost sprite.
            this.txt_cost.text = config.switch_costs[1].ToString();
            this.sp_cost.sprite = Helper.GetIcon(config.switch_costs[0]);
        }

        private void Refresh(int index, int sj_id)
        {
            Transform t = null;
            // Child positions match config indices. Existing children are reused in order, and a
            // clone of the shenjiang template is appended only when the list grows past them.
            if (index < Content.childCount)
            {
                t = Content.GetChild(index);
            }
            else
            {
                t = GameObject.Instantiate(shenjiang, Content).transform;
            }
            var config = ConfigManager.Instance.Get<ItemConfig>(sj_id);
            t.Find("txt_name").GetComponent<Text>().text = Helper.GetItemName(config);
            t.Find("sp_icon").GetComponent<Image>().sprite = Helper.GetIcon(config);
            t.Find("check").gameObject.SetActive(false);
            Button btn = t.GetComponent<Button>();
            // Listeners are removed first because a reused child still holds the handler from the
            // previous Refresh. The lambda captures this call's index, so each button selects its
            // own position.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                Select(index);
            });
            t.gameObject.SetActive(true);
        }

        private void Select(int index)
        {
            // Only the previously selected child's check mark is turned off. Refresh has already
            // cleared every check mark, so this step matters for clicks made after the list is
            // built.
            if (select_index >= 0)
            {
                Content.GetChild(select_index).Find("check").gameObject.SetActive(false);
            }
            select_index = index;
            Content.GetChild(select_index).Find("check").gameObject.SetActive(true);

            Activity_ShenJiang config = SystemManager.Get<ActivitySystem>().FindByType(ActivityType.ShenJiang).GetShenJiangConfig();
            // The same sjs item id goes to GetPic for the large picture here and to GetIcon for
            // the row icon.
            sp_sj.sprite = Helper.GetPic(config.sjs[select_index]);
        }

        /// <summary>
        /// async void, so nothing awaits it. A nonzero ErrorCode shows a hint and leaves the panel
        /// open; a null response does nothing.
        /// </summary>
        public async void OnclickSwtich()
        {
            if (select_index < 0)
            {
                return;
            }
            ActivityInfo shenjiang = SystemManager.Get<ActivitySystem>().FindByType(ActivityType.ShenJiang);

            C2G_TriggerActivityRequest c2GTriggerActivityRequest = new C2G_TriggerActivityRequest();
            c2GTriggerActivityRequest.ActivityId = shenjiang.Id;
            c2GTriggerActivityRequest.Op = 3;
            // The server receives the position in sjs, not the item id.
            c2GTriggerActivityRequest.Array1.Add(select_index);
            var resp = await ClientNetwork.Instance.Call(c2GTriggerActivityRequest, SessionType.Gate) as G2C_TriggerActivityResponse;
            if (resp != null && resp.ErrorCode == 0)
            {
                Close();
                return;
            }
            if (resp != null)
            {
                Helper.ShowHint(resp.ErrorCode);
            }
        }

        #region IReferenceCollector相关
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.sp_sj = Rc.Get<GameObject>("sp_sj").GetComponent<Image>();
            this.close_btn = Rc.Get<GameObject>("close_btn").GetComponent<Button>();
            this.switch_btn = Rc.Get<GameObject>("switch_btn").GetComponent<Button>();
            this.txt_cost = Rc.Get<GameObject>("txt_cost").GetComponent<Text>();
            this.sp_cost = Rc.Get<GameObject>("sp_cost").GetComponent<Image>();
            this.shenjiang = Rc.Get<GameObject>("shenjiang");
            this.Content = Rc.Get<GameObject>("Content").transform;
        }

        public void ClearData()
        {
            this.sp_sj = null;
            if (this.close_btn != null)
            {
                this.close_btn.onClick.RemoveAllListeners();
            }
            this.close_btn = null;
            if (this.switch_btn != null)
            {
                this.switch_btn.onClick.RemoveAllListeners();
            }
            this.switch_btn = null;
            this.txt_cost = null;
            this.sp_cost = null;
            this.shenjiang = null;
            this.Content = null;
        }
        #endregion
    }
}
