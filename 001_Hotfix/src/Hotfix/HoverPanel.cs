/*
 * Overlay frame that drives in-world UI from dispatcher events, using a HeadTopManager and a
 * FloatHpManager parented to its panel. Init queues the selection events in every case, and the
 * hp, star and character create or delete events only when the local player's view is Battle at
 * that moment; Frame.Show(object[]) makes these subscriptions live. Each handler reads the
 * Character from param3. Hp add and del spawn a floating number, refresh, star and create update
 * the head-top when Battle.Helper.IsShowTopInfo allows, and delete parks the character's widget.
 * Close disposes both managers after the base close.
 */
using Data;
using Hotfix.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class HoverPanel : Frame
    {
        private HeadTopManager headTopManager;
        private FloatHpManager floatHpManager;

        public override void Init()
        {
            base.Init();
            headTopManager = new HeadTopManager(panel.transform);
            floatHpManager = new FloatHpManager(panel.transform);

            AddRegister(EventIdType.FieldObjSelect, SelectFieldObj);
            AddRegister(EventIdType.FieldObjCancleSelect, CancleSelectFieldObj);

            // The view is checked once, here; changing view later does not add or remove these
            // subscriptions.
            if (Game.localPlayer.playerView == PlayerView.Battle)
            {
                AddRegister(EventIdType.HpAdd, HpAddEventHandle);
                AddRegister(EventIdType.HpDel, HpDelEventHandle);
                AddRegister(EventIdType.HpRefresh, HpRefreshEventHandle);
                AddRegister(EventIdType.StarRefresh, StarRefreshEventHandle);

                AddRegister(EventIdType.DeleteCharacter, DeleteCharacterEventHandle);
                AddRegister(EventIdType.CreateCharacter, CreateCharacterEventHandle);
            }
        }

        public override void Close()
        {
            // The base close runs first, so the event subscriptions are removed through Back
            // before the managers are disposed and set to null.
            base.Close();

            if (headTopManager != null)
            {
                headTopManager.Dispose();
                headTopManager = null;
            }

            if (floatHpManager != null)
            {
                floatHpManager.Dispose();
                floatHpManager = null;
            }
        }

        public override void Destroy()
        {
            if (State == FrameState.Destroy)
                return;

            base.Destroy();
        }

        public override void LateUpdate()
        {
        }

        public override void FixedUpdate()
        {
        }

        public void SelectFieldObj(EventPackage package)
        {
            
        }

        public void CancleSelectFieldObj(EventPackage package)
        {
            
        }

        /// <summary>
        /// 对象血量减少
        /// </summary>
        /// <param name="package"></param>
        public void HpDelEventHandle(EventPackage package)
        {
            Character temp = package.param3 as Character;
            // param1 carries the amount and param2 the type, which FloatHpManager.Create casts to
            // DamageType.
            floatHpManager.Create(temp, (int) package.param1, (int) package.param2);
        }

        public void HpAddEventHandle(EventPackage package)
        {
            Character temp = package.param3 as Character;
            // Same path as HpDelEventHandle: value in param1, type in param2.
            floatHpManager.Create(temp, (int) package.param1, (int) package.param2);
        }

        /// <summary>
        /// 刷新对象血量信息
        /// </summary>
        /// <param name="package"></param>
        public void HpRefreshEventHandle(EventPackage package)
        {
            Character temp = package.param3 as Character;
            if (Battle.Helper.IsShowTopInfo(temp))
            {
                // HeadTopManager.Refresh creates the widget if it is missing, so the first
                // qualifying refresh also makes the head-top.
                headTopManager.Refresh(temp);
            }
        }

        /// <summary>
        /// 刷新对象星级信息
        /// </summary>
        /// <param name="package"></param>
        public void StarRefreshEventHandle(EventPackage package)
        {
            Character temp = package.param3 as Character;
            if (Battle.Helper.IsShowTopInfo(temp))
            {
                headTopManager.Refresh(temp);
            }
        }

        public void CreateCharacterEventHandle(EventPackage package)
        {
            Character temp = package.param3 as Character;
            if (Battle.Helper.IsShowTopInfo(temp))
            {
                headTopManager.Refresh(temp);
            }
        }

        public void DeleteCharacterEventHandle(EventPackage package)
        {
            Character temp = package.param3 as Character;
            // Reset hides the widget and parks it in the pool's cache instead of disposing it; an
            // id with no widget is ignored.
            headTopManager.Reset(temp.id);
        }
    }
}
