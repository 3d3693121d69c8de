/*
 * Keeps one head-top widget per character, keyed by the character id stored as the element index.
 * Create takes a pooled HeadTop, attaches or reuses a UIFollowObject that tracks the controller
 * transform 1.5 units above curHeight through the UI camera, and initialises the widget. Refresh
 * creates a widget when none exists; Show and Hide only toggle an existing one and ignore unknown
 * ids.
 */
using Hotfix.Battle;
using UnityEngine;

namespace Hotfix
{
    /***************************头顶***************************/
    public class HeadTopManager : ItemPool<HeadTop>
    {
        public HeadTopManager(Transform parent) : base(parent)
        {
            prefabName = "HeadTop";
        }

        public HeadTop Create(Character character)
        {
            HeadTop e = Take();
            e.index = character.id;
            // A pooled GameObject can keep its UIFollowObject from an earlier use, so the
            // component is added only when it is missing.
            UIFollowObject followObject = e.obj.GetComponent<UIFollowObject>();
            if (followObject == null)
            {
                followObject = e.obj.AddComponent<UIFollowObject>();
            }

            followObject.Init(character.controller.transform, new Vector3(0, character.curHeight + 1.5f),
                UIManager.Instance.UICamera);
            e.Init(character);
            return e;
        }

        public void Refresh(Character character)
        {
            var e = FindByIndex(character.id);
            // No widget is created while the controller's transform is null; e then stays null and
            // the refresh is skipped.
            if (e == null && character.controller.transform != null)
            {
                e = Create(character);
            }

            e?.Refresh(character);
        }

        public void Show(Character character)
        {
            var e = FindByIndex(character.id);
            e?.obj.SetActive(true);
        }

        public void Hide(Character character)
        {
            var e = FindByIndex(character.id);
            e?.obj.SetActive(false);
        }
    }
}
