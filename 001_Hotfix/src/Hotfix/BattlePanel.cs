/*
 * Runs the in-battle HUD: movement joystick, two skill buttons, boss health panel, angle gauge,
 * level label, gold counter, and off-screen markers for the boss or nearest target and for the
 * survivor. Init binds input and registers battle events whose handlers update single widgets, and
 * Show then pulls the current bomb count, angle, level and gold. LateUpdate re-places the markers
 * every frame and, when no live boss is tracked, searches for a fallback target at most about once
 * a second. Picking up asset 102 plays a coin flight and, partway through it, asks the gate server
 * to record the pickup before adding it locally.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Battle;
using Hotfix.Config;
using Data;
using UnityEngine.EventSystems;

namespace Hotfix
{
	public partial class BattlePanel : Frame, IReferenceCollector
	{
		public Button skill1;
		public Button skill2;
		public Button btn_exit;
		public Text txt_zha;
		public GameObject boss;
		public Image sp_bossSlider;
		public Image sp_boss;
		public Text txt_boss;
		public Image sp_angle;
		public RectTransform area;
		public GameObject bossPos;
		public Text txt_bossDis;
		public Transform direction;
		public Text txt_level;
		public GameObject survivorPos;
		public Text txt_survivorDis;
		public Transform survivordirection;
		public Text txt_gold;
        /// <summary>
        /// Holds the CoinAnimation component used for the gold flight effect.
        /// </summary>
        public Transform fly;
		public Text txt_bosslv;
        /// <summary>
        /// Set only by a CreateCharacter event for a Boss-type character; cleared when that boss is
        /// deleted or the panel closes.
        /// </summary>
        private Hotfix.Battle.Character bossCharacter;
        /// <summary>
        /// Fallback marker target used while no live boss is tracked; it may be null when the
        /// search finds nothing.
        /// </summary>
        private Hotfix.Battle.Character target;
        /// <summary>
        /// Seconds since the last fallback search. It keeps growing while a boss is tracked, so a
        /// search can run on the first frame after the boss dies.
        /// </summary>
        private float targetDecTime;
        private CoinAnimation coinAnimation;

        /// <summary>
        /// Local corners of area, filled once in Init in Unity's order: bottom-left, top-left,
        /// top-right, bottom-right. RefreshPos treats consecutive pairs as the rectangle's edges,
        /// using the area's size as it was at Init.
        /// </summary>
        private Vector3[] fours = new Vector3[4];
        private int[] TargetCategory = new int[] { 2 };
        public override void Init()
        {
            base.Init();
            // The joystick is found by scene path rather than through the collector, so that
            // object must exist when Init runs.
            moveJoystick = GameObject.Find("UIRoot/JoystickCanvas/moveJoystick").GetComponent<ETCJoystick>();
            moveJoystick.onMove.AddListener(OnMove);
            moveJoystick.onMoveStart.AddListener(OnStartMove);
            moveJoystick.onMoveEnd.AddListener(OnStopMove);
            moveJoystick.gameObject.SetActive(true);
            btn_exit.onClick.AddListener(PauseBattle);
            skill1.onClick.AddListener(() => { UseSkill(PlayerInputManager.MoveSkillId); });
            skill2.onClick.AddListener(() => { UseSkill(PlayerInputManager.ZhadanSkillId); });
            boss.SetActive(false);
            bossPos.SetActive(false);
            area.GetLocalCorners(fours);
            survivorPos.SetActive(false);
            AddRegister(EventIdType.AngleChange, AngleChangeEventHandle);
            AddRegister(EventIdType.CreateCharacter, CreateCharacterEventHandle);
            AddRegister(EventIdType.HpRefresh, HpChangeEventHandle);
            AddRegister(EventIdType.DeleteCharacter, DeleteCharacterEventHandle);
            AddRegister(EventIdType.LevelChange, LevelEventHandle);
            AddRegister(EventIdType.ShowAssetChange, ShowAssetChangeEvent);
            AddRegister(EventIdType.LevelGoldChange, GoldChangeEvent);
            AddRegister(EventIdType.PlayerItemChange, ItemChangeEvent);
            goldTxt = new TextStepChange();
            goldTxt.txt = txt_gold;
            coinAnimation = fly.GetComponent<CoinAnimation>();
        }
        /// <summary>
        /// Dropping the tracked characters keeps a later Show from marking characters of a finished
        /// battle.
        /// </summary>
        public override void Close()
        {
            base.Close();
            bossCharacter = null;
            target = null;
        }
        ETCJoystick moveJoystick;
        /// <summary>
        /// Hides the found joystick and removes its listeners, since ClearData does not touch it.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            if (moveJoystick != null)
            {
                moveJoystick.gameObject.SetActive(false);
                moveJoystick.onMove.RemoveAllListeners();
                moveJoystick.onMoveStart.RemoveAllListeners();
                moveJoystick.onMoveEnd.RemoveAllListeners();
                moveJoystick = null;
            }
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            Refresh();
            RefreshAngle();
            RefreshLevel();
            RefreshGold();
        }
        TextStepChange goldTxt = new TextStepChange();
        public override void LateUpdate()
        {
            targetDecTime += Time.deltaTime;
            // With no live boss, a live and visible fallback target only hides the boss marker.
            // Otherwise the target is searched again once more than a second has built up, and the
            // marker is placed for it. A live boss always gets the marker.
            if (bossCharacter == null || bossCharacter.IsDeath)
            {
                if (target != null && !target.IsDeath && Helper.IsInView(Camera.main, target.Position))
                {
                    if (bossPos.activeSelf)
                    {
                        bossPos.SetActive(false);
                    }
                }
                else
                {
                    if (targetDecTime > 1)
                    {
                        targetDecTime = 0;
                        // The result may be null; RefreshPos then hides the marker.
                        target = BattleManager.Instance.FindNear(2, PlayerInputManager.playerCharacter, 0, TargetCategory, null);
                    }
                    RefreshPos(target, bossPos, txt_bossDis, direction);
                }
            }
            else
            {
                RefreshPos(bossCharacter, bossPos, txt_bossDis, direction);
            }
            // The survivor marker is updated every frame, whichever boss branch ran.
            RefreshPos(BattleManager.Instance.suffererEntity, survivorPos, txt_survivorDis, survivordirection);
            goldTxt.Update();
        }
        public override void Refresh()
        {
            RefreshHongZa();
        }
        /// <summary>
        /// param1 is the asset id, param2 the amount and param3 the Transform the coins fly from;
        /// only asset 102 is animated and picked up.
        /// </summary>
        public void ShowAssetChangeEvent(EventPackage eventPackage)
        {
            int AssetId = (int)eventPackage.param1;
            int val = (int)eventPackage.param2;
            int speed = 4;
            if(AssetId == 102)
            {
                float time = coinAnimation.BeginAnimation(AssetId, ((Transform)eventPackage.param3).position, this.txt_gold.transform.position, speed, Camera.main, UIManager.Instance.UICamera);
                // The pickup request waits for part of the flight: a 1.6 s flight waits 0.6 s, and
                // a 0.8 s flight waits 0.4 s.
                AddItem(AssetId,val, time > 1 ? time - 1 : time * 0.5f);
            }
        }
        public void GoldChangeEvent(EventPackage eventPackage)
        {
            RefreshGold(true);
        } public void ItemChangeEvent(EventPackage eventPackage)
        {
            RefreshHongZa();
        }
        /// <summary>
        /// Sends the pickup as a flat [itemId, amount] list. Only when the gate answers with
        /// ErrorCode 0 is the same list added to the local player.
        /// </summary>
        public async void AddItem(int itemId,int val ,float flyTime)
        {
            await Task.Delay((int)(flyTime * 1000));
            C2G_PickupItemRequest data = new C2G_PickupItemRequest();
            data.ItemIds.Add(itemId);
            data.ItemIds.Add(val);
            G2C_PickupItemResponse ret = await ClientNetwork.Instance.Call(data, SessionType.Gate) as G2C_PickupItemResponse;
            if(ret != null && ret.ErrorCode == 0)
            {
                PlayerInputManager.AddItem(data.ItemIds,true);

            }
        }
        /// <summary>
        /// Stepped mode animates the gold text toward the new total, as gold change events do;
        /// otherwise it jumps straight there, as Show does.
        /// </summary>
        public void RefreshGold(bool isStep = false)
        {
            if (isStep)
            {
                goldTxt.SetStep(PlayerInputManager.GetTotalGold());
            }
            else
                goldTxt.Set(PlayerInputManager.GetTotalGold());
        }
        void RefreshLevel()
        {
            // Without a level config the label shows the cleared text; otherwise, e.g., Id 3 and
            // Id2 2 give "3关卡2层".
            if(BattleManager.Instance.levelCf == null)
            {
                txt_level.text = "通关";

            }
            else
                txt_level.text = string.Format("{0}关卡{1}层",BattleManager.Instance.levelCf.Id, BattleManager.Instance.levelCf.Id2);
        }
        private void LevelEventHandle(EventPackage package)
        {
            RefreshLevel();
        }
        void RefreshAngle()
        {
            // The angle is read on a 0 to 100 scale, e.g. 45 fills 0.45; fillAmount clamps values
            // outside 0 to 1.
            sp_angle.fillAmount = ((float)BattleManager.Instance.angle) / 100f;
        }
        private void AngleChangeEventHandle(EventPackage package) {
            RefreshAngle();
        }
        /// <summary>
        /// param3 must be a Character, and non-boss characters are ignored. A boss fills the panel
        /// and becomes the marker target; e.g. hp 750 of 1000 fills 0.75.
        /// </summary>
        void CreateCharacterEventHandle(EventPackage package)
        {
            Hotfix.Battle.Character character = package.param3 as Hotfix.Battle.Character;
            if (character.monsterType != MonsterType.Boss) return;
            if (!boss.activeSelf)
            {
                boss.SetActive(true);
            }
            bossCharacter = character;
            sp_bossSlider.fillAmount = ((float)character.hp) / ((float)character.maxHp);
            sp_boss.sprite = Helper.GetIcon(character.cid);
            txt_boss.text = Helper.GetItemName(character.cid);
            txt_bosslv.text = character.lv.ToString();
        }
        /// <summary>
        /// Hides the boss panel and clears bossCharacter, so LateUpdate falls back to searching for
        /// a target.
        /// </summary>
        void DeleteCharacterEventHandle(EventPackage package)
        {
            if ((package.param3 as Hotfix.Battle.Character).monsterType != MonsterType.Boss) return;
            if (boss.activeSelf)
            {
                boss.SetActive(false);
            }
            bossCharacter = null;
        }
        void HpChangeEventHandle(EventPackage package)
        {
            Hotfix.Battle.Character character = package.param3 as Hotfix.Battle.Character;
            if (character.monsterType != MonsterType.Boss) return;
            sp_bossSlider.fillAmount = ((float)character.hp) / ((float)character.maxHp);
        }
        #region  

        private void OnStartMove() {
            PlayerInputManager.StartMove();
        }

        private void OnMove(Vector2 dir) {
            PlayerInputManager.Move(dir);
        }

        private void OnStopMove() {

            PlayerInputManager.EndMove();

        }
        #endregion
        private void PauseBattle()
        {
            BattleManager.Instance.PauseGame();
            UIManager.Instance.Show(FrameType.GamePausePanel);
        }
        /// <summary>
        /// A food-type id is first consumed, one unit, through the gate server, and a failed or
        /// missing response fires no skill. On success the bomb count is refreshed, and when the
        /// consumable's type is 3 its first param replaces the id that is cast. Other ids are cast
        /// directly.
        /// </summary>
        private async void UseSkill(int skillGroupId)
        {
            if(Helper.GetItemType(skillGroupId) == ItemType.ItFood)
            {
                C2G_UseItemRequest data = new C2G_UseItemRequest();
                data.ItemId = skillGroupId;
                data.Count = 1;
                G2C_UseItemResponse g2CUseError = await ClientNetwork.Instance.Call(data, SessionType.Gate) as G2C_UseItemResponse;
                if (g2CUseError == null || g2CUseError.ErrorCode != 0)
                    return;
                RefreshHongZa();
                ConsumablesConfig consumablesConfig = ConfigManager.Instance.Get<ConsumablesConfig>(skillGroupId);
                if (consumablesConfig.type == 3)
                    skillGroupId = consumablesConfig.param1[0];
            }
            PlayerInputManager.UseSkill(skillGroupId);
        }
        /// <summary>
        /// Reads the player's count for the bomb skill id and disables skill2 at zero.
        /// </summary>
        void RefreshHongZa()
        {
            long num = Game.localPlayer.OpAttr(0, PlayerInputManager.ZhadanSkillId, AttributeType.Count, AttrOp.GetVal, default(FuncParam));
            txt_zha.text = num.ToString();
            skill2.interactable = num > 0;
        }


        /// <summary>
        /// Hides the marker when the entity is null, a dead Character or inside the camera view.
        /// Otherwise it places the marker where a ray from the area's local origin, in the entity's
        /// screen direction, crosses the area's border. It then turns the arrow and shows the
        /// distance.
        /// </summary>
        private void RefreshPos(Hotfix.Battle.Entity entity, GameObject objPos, Text txt_dis, Transform direction) {
            if (entity == null || (entity is Hotfix.Battle.Character && (entity as Hotfix.Battle.Character).IsDeath) || Helper.IsInView(Camera.main, entity.Position))
            {
                if (objPos.activeSelf) {
                    objPos.SetActive(false);
                }

                return;
            }

            if (!objPos.activeSelf) {
                objPos.SetActive(true);
            }

            // Direction from camera to entity on the ground plane after adding the battle camera
            // offset; y is dropped and z moved into y, so the ground direction becomes a 2D screen
            // direction.
            Vector3 dir = entity.Position - Camera.main.transform.position + BattleManager.Instance.cameraOffset;
            dir.y = 0;
            dir = dir.normalized;
            dir.y = dir.z;
            dir.z = 0;
            // Rotating by the camera's yaw around the screen normal aligns the ground direction
            // with the camera's view.
            dir = (Quaternion.AngleAxis(Camera.main.transform.localEulerAngles.y, Vector3.forward) * dir).normalized;
            // The long length makes the segment from the origin reach past the area's edges.
            Vector3 temp = dir * 100000;
            for (int i = 1; i <= 4; i++) {
                // Edges run from corner i-1 to corner i, with i == 4 wrapping back to corner 0 to
                // close the rectangle. The first crossing wins; with none, the marker keeps its
                // old place.
                if (MathHelper.LineIntersectLine(Vector3.zero, temp, fours[i - 1], fours[(i == 4) ? 0 : i])) {

                    objPos.transform.localPosition = MathHelper.detectIntersection(Vector3.zero, temp, fours[(i - 1)], fours[(i == 4) ? 0 : i]);
                    break;

                }

            }
            float angle = MathHelper.Vector2Angle(Vector2.up, dir);
            direction.eulerAngles = new Vector3(0, 0, -angle);
            BattleManager.CptSurvivorWatchpoint();
            // Distance is measured from the survivor watchpoint and truncated, e.g. 12.7 shows
            // "12M".
            txt_dis.text = (int)Vector3.Distance(entity.Position, BattleManager.CptSurvivorWatchpoint()) + "M";
        }
        public ReferenceCollector Rc { get; set; }
        /// <summary>
        /// Binds every widget by its key; Init uses these, so binding must come first.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.skill1 = Rc.Get<GameObject>("skill1").GetComponent<Button>();
            this.skill2 = Rc.Get<GameObject>("skill2").GetComponent<Button>();
            this.btn_exit = Rc.Get<GameObject>("btn_exit").GetComponent<Button>();
            this.txt_zha = Rc.Get<GameObject>("txt_zha").GetComponent<Text>();
            this.boss = Rc.Get<GameObject>("boss");
            this.sp_bossSlider = Rc.Get<GameObject>("sp_bossSlider").GetComponent<Image>();
            this.sp_boss = Rc.Get<GameObject>("sp_boss").GetComponent<Image>();
            this.txt_boss = Rc.Get<GameObject>("txt_boss").GetComponent<Text>();
            this.sp_angle = Rc.Get<GameObject>("sp_angle").GetComponent<Image>();
            this.area = Rc.Get<GameObject>("area").transform as RectTransform;
            this.bossPos = Rc.Get<GameObject>("bossPos");
            this.txt_bossDis = Rc.Get<GameObject>("txt_bossDis").GetComponent<Text>();
            this.direction = Rc.Get<GameObject>("direction").transform;
            this.txt_level = Rc.Get<GameObject>("txt_level").GetComponent<Text>();
            this.survivorPos = Rc.Get<GameObject>("survivorPos");
            this.txt_survivorDis = Rc.Get<GameObject>("txt_survivorDis").GetComponent<Text>();
            this.survivordirection = Rc.Get<GameObject>("survivordirection").transform;
            this.txt_gold = Rc.Get<GameObject>("txt_gold").GetComponent<Text>();
            this.fly = Rc.Get<GameObject>("fly").transform;
            this.txt_bosslv = Rc.Get<GameObject>("txt_bosslv").GetComponent<Text>();
        }

        /// <summary>
        /// Removes button listeners and drops references; the joystick listeners are removed in
        /// Destroy instead.
        /// </summary>
        public void ClearData()
        {
            if (this.skill1 != null)
            { 
                this.skill1.onClick.RemoveAllListeners();
            }
            this.skill1 = null;
            if (this.skill2 != null)
            { 
                this.skill2.onClick.RemoveAllListeners();
            }
            this.skill2 = null;
            if (this.btn_exit != null)
            { 
                this.btn_exit.onClick.RemoveAllListeners();
            }
            this.btn_exit = null;
            this.txt_zha = null;
            this.boss = null;
            this.sp_bossSlider = null;
            this.sp_boss = null;
            this.txt_boss = null;
            this.sp_angle = null;
            this.area = null;
            this.bossPos = null;
            this.txt_bossDis = null;
            this.direction = null;
            this.txt_level = null;
            this.survivorPos = null;
            this.txt_survivorDis = null;
            this.survivordirection = null;
            this.txt_gold = null;
            this.fly = null;
            this.txt_bosslv = null;
        }
    }
}
