/*
 * Spawns pooled floating health numbers: Create takes a FloatHp, places it in UI space at the
 * character's position raised by its Height (main camera to UI camera), then refreshes it with the
 * value and the type cast to DamageType.
 */
using Hotfix.Battle;
using UnityEngine;

namespace Hotfix
{
    /***************************飘血***************************/
    public class FloatHpManager : ItemPool<FloatHp>
    {
        public FloatHpManager(Transform parent) : base(parent)
        {
            prefabName = "FloatHp";
        }

        public void Create(Character character, int val, int type)
        {
            FloatHp e = Take();
            Helper.SetWorldToUILocalPos(e.obj.transform,
                new Vector3(character.Position.x, character.Position.y + character.Height, character.Position.z),
                Camera.main, UIManager.Instance.UICamera);
            e.Refresh(val, (DamageType)type);
        }
    }
}
