/*
 * Builds a scrolling selection strip. The constructor loads the panel prefab, places it at the
 * parent's origin and fills its widget fields. Add<T> clones an element prefab under Content and
 * initializes a new T with this panel as its pool and the given index. SelectIndex then highlights
 * elements by that index. Dispose destroys the panel object and drops the cached prefabs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    
    public class ModuleSelectPanel :IReferenceCollector
    {
        public Transform Content;
        public Transform turn_left;
        public Transform turn_right;
        public ScrollRect ScrollView;

        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.Content = this.Rc.Get<GameObject>("Content").transform;
            this.turn_left = this.Rc.Get<GameObject>("turn_left").transform;
            this.turn_right = this.Rc.Get<GameObject>("turn_right").transform;
            this.ScrollView = this.Rc.Get<GameObject>("ScrollView").GetComponent<ScrollRect>();
        }

        public void ClearData()
        {
            this.Content = null;
            this.turn_left = null;
            this.turn_right = null;
            if(ScrollView != null)
            {
                this.ScrollView.onValueChanged.RemoveAllListeners();
            }
            this.ScrollView = null;
        }

        private GameObject prefab;
        private GameObject gameObject;
        private GameObject elemPrefab;
        private Transform parent;
        private string elemPrefabName;
        public Action<ItemElem> ac1;
        List<ItemElem> elems = new List<ItemElem>();
        /// <summary>
        /// elemPrefabName is fixed here and names the prefab that every Add clones. ac1 is stored
        /// as a public callback, but the panel's own methods never call it.
        /// </summary>
        public ModuleSelectPanel(Transform parent,string elemPrefabName,Action<ItemElem> ac1 = null)
        {
            this.elemPrefabName = elemPrefabName;
            this.parent = parent;
            this.ac1 = ac1;
            prefab = BehaviourSingleton<BundleManager>.Instance.LoadAsset<GameObject>("Prefab/UI_ab_sg/ModuleSelectPanel.prefab");
            gameObject = UnityEngine.Object.Instantiate(prefab, parent);
            gameObject.transform.localPosition = Vector3.zero;
            InitData(gameObject.GetComponent<ReferenceCollector>());
        }

        /// <summary>
        /// elemPrefab is reset, so a later Add would load the element prefab again.
        /// </summary>
        public void Dispose()
        {
            prefab = null;
            elemPrefab = null;
            if(gameObject!=null)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
            gameObject = null;
        }

        /// <summary>
        /// The element prefab is loaded only on the first Add and reused after that. The index
        /// passed in becomes the element's index, which SelectIndex compares against.
        /// </summary>
        public void Add<T>(int index) where T:ItemElem,new()
        {
            if (elemPrefab == null)
            {
                elemPrefab = BehaviourSingleton<BundleManager>.Instance.LoadAsset<GameObject>("Prefab/UI_ab_sg/" + elemPrefabName + ".prefab");
            }
            var elemObj = UnityEngine.Object.Instantiate(elemPrefab, Content);
            T elem = new T();
            elem.Init(elemObj,this, index);
            elems.Add(elem);
        }

        /// <summary>
        /// Every element is deselected first. Then every element whose index equals the argument is
        /// selected, so duplicate indices all light up and an unknown index leaves none selected.
        /// </summary>
        public void SelectIndex(int index)
        {
            for(int i =0;i<elems.Count;i++)
            {
                elems[i].CancleSelect();
                if(elems[i].index ==  index)
                {
                    elems[i].SetSelect();
                }
            }
        }
    }
}
