/*
 * Represents a pickup lying on the battlefield. Init places it, loads its model and registers it
 * with BattleManager. FixedUpdate waits for a living player character to come within 0.2 units,
 * then DoFunc applies the item's effect and Dispose unregisters the entity. DoFunc is static and
 * needs only the config, the amount and an object passed through to the event.
 */
using Data;
using Hotfix.Config;
using UnityEngine;

namespace Hotfix.Battle
{
    public class ItemEntity : Entity
    {
        public int param1;
        public LevelItemConfig cf;
        
        public override void Dispose()
        {
            // The guard keeps a second Dispose from removing the entity from BattleManager twice.
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();
            BattleManager.Instance.RemoveEntity(this);
        }

        public override void FixedUpdate()
        {
            foreach (Character character in PlayerInputManager.characters)
            {
                if (!character.IsDeath && character.Distance(this) <= 0.2f)
                {
                    // Only the first living character in range triggers the item, and returning
                    // right after Dispose stops the loop from touching a disposed entity.
                    DoFunc(cf, param1, controller.model);
                    Dispose();
                    return;
                }
            }
        }

        public void Init(long uid, Vector3 position, LevelItemConfig cf, int param1)
        {
            id = uid;
            this.cf = cf;
            this.param1 = param1;
            // The configured radius is an int scaled by Helper.dis001, the same scaling
            // SectorTargets applies to its radius.
            curRadius = cf.radius * Helper.dis001;
            SetPos(position, true);
            SetForward(Vector3.forward);
            controller = new ItemController();
            ((ItemController)controller).Init(this, cf.Id.ToString());
            controller.LoadModel(cf.prefabName, LoadLevel.Mid);
            BattleManager.Instance.AddEntity(this);
        }

        /// <summary>
        /// Being async void, DoFunc is not awaited by FixedUpdate, so the entity is already
        /// disposed while a server pickup is still pending. Config types other than 1 and 2 do
        /// nothing.
        /// </summary>
        public static async void DoFunc(LevelItemConfig cf, int param1, object obj1)
        {
            if (cf.type == 1)
            {
                if(cf.funId == 102) // 金币
                {
                    long coinPlusAttr = 0;
                    foreach (var character in PlayerInputManager.characters)
                    {
                        if (!character.IsDeath)
                        {
                            coinPlusAttr += character.curAttrs[15];
                        }
                    }
                    if (coinPlusAttr > 0)
                    {
                        // The bonus is the sum of curAttrs[15] over living player characters. A
                        // positive sum scales the amount by 1 + sum * Helper.percentShrink and
                        // truncates it to int, while a zero or negative sum leaves the amount
                        // unchanged.
                        param1 = (int)(param1 * (1d + coinPlusAttr * Helper.percentShrink));
                    }
                    EventDispatcher.Instance.Run(new EventPackage(EventIdType.ShowAssetChange,cf.funId,param1,obj1,null));
                }
                else
                {
                    // The request carries funId followed by param1 in ItemIds, and on ErrorCode 0
                    // that same list is handed to AddItem. A null or failed response adds nothing.
                    var req = new C2G_PickupItemRequest();
                    req.ItemIds.Add(cf.funId);
                    req.ItemIds.Add(param1);
                    var d = await ClientNetwork.Instance.Call(req, 
                        SessionType.Gate) as G2C_PickupItemResponse;
                    if (d != null && d.ErrorCode == 0)
                    {
                        PlayerInputManager.AddItem(req.ItemIds, true);
                    }
                }
            }
            else if (cf.type == 2)
            {
                // A single BuffData at level 1 is shared by every buff created below. Each living
                // character that accepts it gets its own pooled Buff with a fresh id from
                // BattleManager.
                BuffData buffData = new BuffData();
                BuffConfig buffConfig = ConfigManager.Instance.Get<BuffConfig>(cf.funId);
                buffData.Init(buffConfig, 1);
                foreach (var character in PlayerInputManager.characters)
                {
                    if (!character.IsDeath && character.IsCanAddBuff(buffData))
                    {
                        var buff = ObjectPoolManager.Take<Buff>();
                        buff.Init(BattleManager.Instance.GetId(), character, null, buffData, null);
                        character.AddBuff(buff);
                    }
                }
            }
        }
    }
}
