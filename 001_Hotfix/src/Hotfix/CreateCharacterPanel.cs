/*
 * Runs character creation. The player picks a sex with two toggles, browses the portraits for that
 * sex in a recycled scroll list, types or requests a random name, and submits. Refresh rebuilds
 * the filtered config list, resizes the list view and selects the first entry; portrait clicks
 * replace the selection through RefreshSelect. CreateCharacter sends the name, sex and portrait id
 * to the gate, reloads player info, may switch to the city scene, then destroys the panel. The
 * list callback reads cfs, so cfs must be rebuilt before the list count is set.
 */
using Data;
using Hotfix.Config;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
namespace Hotfix
{
    public class CreateCharacterPanel : Frame, IReferenceCollector
    {
        /// <summary>
        /// Holds configs whose sex matches the current sex, in GetAll order. A list item index maps
        /// directly to a position in this list.
        /// </summary>
        List<PlayerConfig> cfs = new List<PlayerConfig>(  );
        /// <summary>
        /// Shows the selected portrait; RefreshSelect hides it when nothing is selected.
        /// </summary>
        Image sp_player;
        /// <summary>
        /// Holds 1 or 2, the values passed by the boy and girl toggles. Show resets it to 1.
        /// </summary>
        int sex =1;
        PlayerConfig selectCf;
        public override void Init()
        {

            base.Init();
            btn_create.onClick.AddListener( CreateCharacter );
            btn_randomName.onClick.AddListener(OnclickRandomName);
            // Toggles fire on both the on and off change. Only the on change calls
            // SelectSexToggle, so switching from one toggle to the other refreshes once.
            toggle_boy.onValueChanged.AddListener(isOn => { if (isOn) SelectSexToggle(1); });
            toggle_girl.onValueChanged.AddListener(isOn => { if (isOn) SelectSexToggle(2); });
            // Starts with zero items; Refresh supplies the real count once configs are filtered.
            ScrollView.InitListView(0, OnGetItemByIndex);

        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            sex = 1;
            Refresh();
        }

        void SelectSexToggle(int sex)
        {
            this.sex = sex;
            Refresh();
        }

        #region 列表

        LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView,int pageIndex)
        {
            // The list view can ask for indices outside the data. Returning null tells it no item
            // exists there.
            if (pageIndex<0||pageIndex>=cfs.Count)
            {
                return null;
            }
            var item = listView.NewListViewItem( "PlayerPicElem" );
            PlayerPicElem elem = null;
            // A recycled item keeps its PlayerPicElem in UserObjectData. Init and the click
            // listener therefore run once per item object, and the elem captured by the lambda
            // stays the same object across reuse.
            if (item.UserObjectData==null)
            {
                elem = new PlayerPicElem();
                elem.Init( item.gameObject);
                elem.btn_click.onClick.AddListener(() =>
                {
                    SelectPic( elem );
                });
                item.UserObjectData = elem;
            }
            else
            {
                elem = (item.UserObjectData as PlayerPicElem);
            }
            elem.Refresh( cfs[pageIndex] );
            return item;
        }

        void SelectPic(ItemElem elem)
        {
           // Selection goes through a config lookup by the element's index rather than through
           // cfs, so it does not depend on the element's current row.
           RefreshSelect(ConfigManager.Instance.Get<PlayerConfig>((int)elem.index));
        }
        void RefreshSelect(PlayerConfig cf)
        {
            selectCf = cf;
            // A null config clears the selection and hides the portrait. CreateCharacter then
            // sends PicId 0.
            if (selectCf==null)
            {
                sp_player.gameObject.SetActive( false );
                return;
            }
            sp_player.gameObject.SetActive( true );
            sp_player.sprite = Helper.GetPlayerPic( selectCf );
        }
        #endregion
        void Refresh()
        {
            cfs.Clear();
            foreach (var item in ConfigManager.Instance.GetAll<PlayerConfig>())
            {
                if (item.sex == sex)
                {
                    cfs.Add( item );
                }
            }
            // The count is set only after cfs is filled, because the list view calls
            // OnGetItemByIndex, which indexes cfs. RefreshAllShownItem then redraws the items
            // already on screen so they show the new sex's configs.
            ScrollView.SetListItemCount( cfs.Count, true );
            ScrollView.RefreshAllShownItem(  );
            if (cfs.Count>0)
            {
                RefreshSelect(cfs[0]);
            }
            else
            {
                RefreshSelect(null);
            }
        }

       async void CreateCharacter()
        {
            // Only an empty name is rejected here; any other problem comes back as a server
            // ErrorCode.
            if (string.IsNullOrEmpty(input_name.text))
            {
                Helper.ShowHint("名字不能为空");
                return;
            }
            var req = new C2M_CreateCharacterRequest();
            req.Name = input_name.text;
            req.Sex = sex;
            req.PicId = selectCf == null ? 0 : selectCf.Id;
        var resp= await	ClientNetwork.Instance.Call(req, SessionType.Gate) as M2C_CreateCharacterResponse;
            // A failed call or a response of another type ends without a hint.
            if (resp==null)return;
            if (resp.ErrorCode==0)
            {
                // If LoadPlayerInfo returns false, the panel stays open and nothing else happens.
                if (await Game.localPlayer.LoadPlayerInfo())
                {
                    // The scene switch happens only when TriggerStory returns false. Either way,
                    // the panel is destroyed afterwards.
                    if (!Game.localPlayer.TriggerStory(StoryTriggerType.Finish_Create_Role))
                    {
                        Helper.SwitchScene("city");
                    }

                    Destroy();
                }
            }else
            {
                // Casting to the ErrorCode enum prints the member name when the value is defined
                // and the plain number otherwise.
                Helper.ShowHint( "ErrorCode: " + (ErrorCode)resp.ErrorCode );
            }
            
        }
       async void OnclickRandomName()
        {
            var req = new C2M_GetRandomNameRequest();
            req.Sex = sex;
            var ack = await ClientNetwork.Instance.Call(req, SessionType.Gate) as M2C_GetRandomNameResponse;
            // On failure, the name the player already typed is left unchanged.
            if (ack==null||ack.ErrorCode!=0)return;
            input_name.text = ack.RandomName;
        }


        #region IReferenceCollector
        public ReferenceCollector Rc { get; set; }

        public InputField input_name;
        public Button btn_create;
        public Button btn_randomName;
        public LoopListView2 ScrollView;
        public Toggle toggle_boy;
        public Toggle toggle_girl;
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            input_name = Rc.Get<GameObject>("input_name").GetComponent<InputField>();
            btn_create = Rc.Get<GameObject>("btn_create").GetComponent<Button>();
            btn_randomName = Rc.Get<GameObject>( "btn_randomName" ).GetComponent<Button>();
            ScrollView = Rc.Get<GameObject>("ScrollView").GetComponent<LoopListView2>();
            toggle_boy = Rc.Get<GameObject>("toggle_boy").GetComponent<Toggle>();
            toggle_girl = Rc.Get<GameObject>("toggle_girl").GetComponent<Toggle>();
            sp_player = Rc.Get<GameObject>("sp_player").GetComponent<Image>();
        }

        /// <summary>
        /// Strips listeners from each control before dropping its reference, so the controls no
        /// longer call into this panel.
        /// </summary>
        public void ClearData()
        {
            if (input_name != null)
                input_name.onValueChanged.RemoveAllListeners();

            input_name = null;
            if (btn_create != null)
                btn_create.onClick.RemoveAllListeners();

            btn_create = null;
            if (btn_randomName != null)
                btn_randomName.onClick.RemoveAllListeners();

            btn_randomName = null;

            ScrollView = null;
            if (toggle_boy != null)
                toggle_boy.onValueChanged.RemoveAllListeners();

            toggle_boy = null;
            if (toggle_girl != null)
                toggle_girl.onValueChanged.RemoveAllListeners();

            toggle_girl = null;
        }
        #endregion
    }
}
