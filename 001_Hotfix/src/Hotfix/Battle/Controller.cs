/*
 * Wraps the scene objects of one battle unit. Init takes a root object from GameObjectPoolManager
 * under controllerName. LoadModel asks the pool for the model asynchronously, and FinishLoad
 * parents that model under the root. Dispose hands the sound object, the model and the root back
 * to the same pool folder and cancels a load that is still pending. Init must run first, because
 * SetPos, SetForward, RefreshScale, Hide and Show use transform without a null check. The
 * body-part and bound-effect dictionaries are filled after Init, and Dispose clears both along
 * with the names.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Hotfix.Battle
{
    //负责场景的展示,动画和音效等
    public class Controller : Disposer
    {
        //场景所属根节点方便处理所有对象
        public Transform transform;
        //创建的模型名字
        public string modelName;

        /// <summary>
        /// 控制器名字
        /// </summary>
        public virtual string controllerName
        {
            // This name is also the pool key for the root object. Init takes the prefab with this
            // name and Dispose returns it under the same name, so a subclass that overrides it
            // gets its own root prefab.
            get { return "Controller"; }
        }

        //当前创建的模型
        public Transform model;

        //记录绑定节点
        //绑定节点字段判断脚本变化刷新绑定点
        public Dictionary<BodyPart, Transform> bodyPartDic;
        /// <summary>
        /// Effects keyed by their id. AddBingFx creates this dictionary on first use. The first
        /// effect stored for an id is kept, and later ones with the same id are ignored.
        /// </summary>
        public Dictionary<int, FxController> bingFxDic;
        //记录实体名字
        public string name;
        //层级
        private int layer;

        /// <summary>
        /// 加载模型的id
        /// </summary>
        private long loadModelId;

        /// <summary>
        /// 声音播放
        /// </summary>
        public SoundController soundController;

        public override void Dispose()
        {
            // A second Dispose call returns here, so pooled objects are never handed back twice.
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();

            if (soundController != null)
            {
                // Sounds are stopped before the object goes back to the pool, so nothing keeps
                // playing from a pooled object.
                soundController.StopAll();
                GameObjectPoolManager.Instance.Back("Prefab/Units_ab_sg/", "SoundController", soundController.gameObject);
                soundController = null;
            }

            if (model != null)
            {
                // The model goes back under modelName, separately from the root, which goes back
                // under controllerName below.
                GameObjectPoolManager.Instance.Back("Prefab/Units_ab_sg/", modelName, model.gameObject);
                model = null;
            }

            // loadModelId is nonzero only between LoadModel and FinishLoad, which resets it to 0.
            // So this branch removes a load that has not finished yet.
            if (loadModelId > 0)
            {
                GameObjectPoolManager.Instance.RemoveAsynTask(loadModelId);
                loadModelId = 0;
            }

            if (transform != null)
            {
                GameObjectPoolManager.Instance.Back("Prefab/Units_ab_sg/", controllerName, transform.gameObject);
                transform = null;
            }

            // The dictionaries are cleared rather than set to null. CreateBingNode allocates a new
            // body-part dictionary anyway.
            if (bodyPartDic != null)
            {
                bodyPartDic.Clear();
            }

            if(bingFxDic != null)
            {
                bingFxDic.Clear();
            }

            modelName = string.Empty;
            name = string.Empty;
        }

        /// <summary>
        /// Takes the root synchronously and names its GameObject after the unit. A layer of 0 or
        /// below leaves the prefab's layer as it is. The layer is stored so that FinishLoad can
        /// later apply it to the whole model hierarchy.
        /// </summary>
        public virtual void Init(string name, int layer)
        {
            this.name = name;
            this.layer = layer;

            transform = GameObjectPoolManager.Instance.Take("Prefab/Units_ab_sg/", controllerName).transform;
            transform.gameObject.name = name;
            if (layer > 0)
            {
                transform.gameObject.layer = layer;
            }
            // In the base class this resets the root to unit scale; subclasses can override it.
            RefreshScale();
        }

        public virtual void Update()
        {

        }

        public static void SetLayer(GameObject obj, int layerValue)
        {
            // GetComponentsInChildren includes obj's own transform. With the default argument,
            // Unity skips children on inactive objects, so those keep their old layer.
            Transform[] childTs = obj.GetComponentsInChildren<Transform>();
            for (int i = 0; i < childTs.Length; i++)
            {
                childTs[i].gameObject.layer = layerValue;
            }
        }
        
        public virtual void LoadModel(string modelName, LoadLevel loadLevel = LoadLevel.Mid)
        {
            // The name is stored before the empty check. A null or empty name therefore clears the
            // recorded name and loads nothing, and Dispose then has no model to return.
            this.modelName = modelName;
            //容错处理
            if (string.IsNullOrEmpty(modelName))
            {
                return;
            }

            // The lambda captures the parameter, so FinishLoad receives the name requested by this
            // call. The model is attached only when the pool invokes the callback.
            loadModelId = GameObjectPoolManager.Instance.AsynTake("Prefab/Units_ab_sg/", modelName, (GameObject go) =>
            {
                FinishLoad(go, modelName);
            }, loadLevel);
        }

        /// <summary>
        /// 添加碰撞盒子
        /// </summary>
        public virtual void AddCollision(int radius, int height, int offset_y)
        {
            // Inputs are config integers scaled by Helper.dis001 (0.01). For example, radius 100,
            // height 200 and offset_y 50 give a center y of 200*0.005 + 50*0.01 = 1.5 and a size
            // of (1, 2, 1). The height*0.005 term is half the scaled height, which puts the box
            // bottom at offset_y. An existing BoxCollider is reused, and zero or negative radius
            // or height changes nothing.
            if (transform != null && height > 0 && radius > 0)
            {
                BoxCollider collider = transform.GetComponent<BoxCollider>();
                if(collider == null)
                {
                    collider = transform.gameObject.AddComponent<BoxCollider>();
                }
                collider.center = new Vector3(0, height * 0.005f + offset_y * Helper.dis001, 0);
                collider.size = new Vector3(radius * Helper.dis001, height * Helper.dis001, radius * Helper.dis001);
            }
        }
        /// <summary>
        /// 加载完成
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="modelName"></param>
        public virtual void FinishLoad(GameObject gameObject, string modelName)
        {
            // The id is cleared before the null check, so even a failed load counts as finished
            // and Dispose will not try to remove it.
            loadModelId = 0;
            if (gameObject == null)
            {
                return;
            }

            model = gameObject.transform;
            // Pooled objects may come back inactive, so the model is activated before it is
            // parented.
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            model.SetParent(transform);
            // The local transform is reset so the model sits exactly on the root's origin, with no
            // rotation and unit scale, whatever state it was pooled in.
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localRotation = Quaternion.identity;
            gameObject.transform.localScale = Vector3.one;

            if (layer > 0)
            {
                SetLayer(gameObject, layer);
            }
        }
        //设置位置
        public virtual void SetPos(Vector3 pos)
        {
            transform.position = pos;
        }

        public Vector3 prePos;
        public float smoothTime;

        public virtual void SmoothMove()
        {
            // This only records the start point and zeroes smoothTime. The base class moves
            // nothing, so Entity.SetPos without isImmediately leaves the root in place unless a
            // subclass uses prePos and smoothTime.
            smoothTime = 0;
            prePos = transform.position;
        }

        //设置朝向
        public virtual void SetForward(Vector3 forward)
        {
            //转向为0禁止设置
            if (forward == Vector3.zero)
            {
                return;
            }
            transform.forward = forward;
        }

        //刷新缩放
        public virtual void RefreshScale()
        {
            transform.localScale = Vector3.one;
        }

        //隐藏场景
        public void Hide()
        {
            // The activeSelf check avoids calling SetActive when the state would not change.
            if (transform.gameObject.activeSelf)
            {
                transform.gameObject.SetActive(false);
            }
        }

        //显示场景
        public virtual void Show()
        {
            if (!transform.gameObject.activeSelf)
            {
                transform.gameObject.SetActive(true);
            }
        }
        #region 播放声音

        public void PlaySound(int soundId, bool isOverlapping = true)
        {
            // The sound object is created on the first play and parented at the root's local
            // origin, so sounds follow the unit. Dispose later stops it and returns it to the
            // pool.
            if(soundController == null)
            {
                GameObject soundObj = GameObjectPoolManager.Instance.Take("Prefab/Units_ab_sg/", "SoundController");
                soundController = soundObj.GetComponent<SoundController>();
                soundObj.transform.SetParent(transform);
                soundObj.transform.localPosition = Vector3.zero;
            }
            // With isOverlapping false, a sound id that is already playing is not started again.
            if (!isOverlapping)
            {
                if (soundController.IsPlaying(soundId))
                {
                    return;
                }
            }

            soundController.Play(soundId);
        }

        public void StopSound(int soundId)
        {
            // Stopping a sound before anything has been played does nothing.
            if (soundController == null)
            {
                return;
            }

            soundController.Stop(soundId);
        }
        #endregion

        #region 绑定节点

        /// <summary>
        /// Returns null until CreateBingNode has built the dictionary, and also for a part that has
        /// no entry.
        /// </summary>
        public virtual Transform FindSkeleton(BodyPart bodyPart)
        {
            if(bodyPartDic == null)
            {
                return null;
            }

            Transform tran = null;
            this.bodyPartDic.TryGetValue(bodyPart, out tran);
            return tran;
        }

        #endregion
        #region 场景绑定

        public void AddBingFx(FxController fx)
        {
            if(bingFxDic == null)
            {
                bingFxDic = new Dictionary<int, FxController>();
            }
            FxController _fx = null;
            //如果存在特效预制体忽略
            if (!bingFxDic.TryGetValue(fx.id, out _fx))
            {
                bingFxDic[fx.id] = fx;
            }
        }

        public void RemoveBingFx(int id)
        {
            if(bingFxDic == null)
            {
                return;
            }
            // Removing an id that is not present does nothing.
            bingFxDic.Remove(id);
        }

        public FxController FindBingFx(int id)
        {
            if(bingFxDic == null)
            {
                return null;
            }

            FxController _fx = null;
            this.bingFxDic.TryGetValue(id, out _fx);
            return _fx;
        }

        /// <summary>
        /// 游戏暂停
        /// </summary>
        public virtual void GamePause()
        {

        }

        /// <summary>
        /// 游戏继续
        /// </summary>
        public virtual void GameResume()
        {

        }
        #endregion

        #region 动画绑定节点骨骼

        /// <summary>
        /// 创建绑定骨骼
        /// </summary>
        public void CreateBingNode()
        {
            // Replaces any earlier dictionary. BodyPart values 1 to 4 become the default bind
            // nodes. Transform.Find looks for a child of the root with the enum's name; if none
            // exists, an empty GameObject with that name is created under the root. This must run
            // after Init, because transform is used.
            bodyPartDic = new Dictionary<BodyPart, Transform>();
            string skeletonName = string.Empty;
            Transform skeletonTranform = null;
            //默认绑定骨骼
            for (int i = 1; i < 5; i++)
            {
                skeletonName = ((BodyPart)i).ToString();
                skeletonTranform = transform.Find(skeletonName);
                if (skeletonTranform == null)
                {
                    skeletonTranform = new GameObject(skeletonName).transform;
                    skeletonTranform.SetParent(transform);
                }

                bodyPartDic[(BodyPart)i] = skeletonTranform;
            }
        }
        /// <summary>
        /// 获取模型骨骼
        /// </summary>
        protected void GetSkeletons()
        {
            Transform skeletonTranform = null;
            // Needs both CreateBingNode and a finished FinishLoad, because bodyPartDic and model
            // are dereferenced. Only the bone's localPosition is copied, which is relative to the
            // bone's own parent. So it matches a position under the root only when that parent
            // sits at the model origin.
            foreach (var kv in bodyPartDic)
            {
                skeletonTranform = FindChildNodeByName(model, kv.Key.ToString());
                if (skeletonTranform != null)
                {
                    kv.Value.transform.localPosition = skeletonTranform.localPosition;
                }
                else
                {
                    // A missing bone is only logged. The bind node keeps the position it already
                    // had.
                    Debug.Log(this.modelName + "未添加绑定节点" + kv.Key.ToString());
                }
            }
        }

        /// <summary>
        /// 查找节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="childName"></param>
        /// <returns></returns>
        public static Transform FindChildNodeByName(Transform node, string childName)
        {
            // Depth-first, pre-order search that checks the node itself first. The first match
            // wins, and null means no node in the subtree has that name. node must not be null.
            if (node.name == childName)
            {
                return node;
            }
            for (int i = 0; i < node.childCount; i++)
            {
                Transform temp = FindChildNodeByName(node.GetChild(i), childName);
                if (temp != null)
                {
                    return temp;
                }
            }
            return null;
        }
        #endregion
    }

}
