/*
 * Gives lazy access to one model-to-interface camera rig. The first read of Instance loads the
 * prefab through the bundle manager, instantiates it, moves it to (10000, 0, 10000) and keeps its
 * ShowToUiCtl component, which later reads return.
 */
using UnityEngine;

public class ShowToUiCtl : MonoBehaviour
{
    public GameObject targetPos;
    static ShowToUiCtl showToUiCtl;
    static GameObject prefab;

    public static ShowToUiCtl Instance
    {
        get
        {
            if (showToUiCtl == null)
            {
                if (prefab == null)
                {
                    prefab = BehaviourSingleton<BundleManager>.Instance.LoadAsset<GameObject>("Prefab/Other_ab_sg/ModelToUiCamera.prefab");
                }
                if (showToUiCtl == null)
                {
                    var go = GameObject.Instantiate(prefab);
                    go.transform.position = new Vector3(10000f, 0, 10000f);
                    showToUiCtl = go.GetComponent<ShowToUiCtl>();
                }
            }
            return showToUiCtl;
        }
    }
}
