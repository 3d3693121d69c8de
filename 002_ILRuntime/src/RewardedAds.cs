/*
 * Wraps Unity Ads rewarded video in a singleton component. It registers as the ads listener and
 * initializes in Start. PreLoad polls every 5 seconds until initialization and the placement's
 * load complete. Play and IsCanPlay return status codes, and the listener forwards the finish
 * result to the caller's callback. OnDestroy clears the static instance and prefab, so the next
 * Instance access loads and instantiates the prefab again.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// 激励广告
/// </summary>
public class RewardedAds : MonoBehaviour, IUnityAdsListener
{
    private static RewardedAds instance;
    private static GameObject prefab;
    /// <summary>
    /// On first access, the ads prefab is loaded through BundleManager and instantiated. Awake on
    /// the new object has already assigned instance, and the GetComponent result is the same
    /// object.
    /// </summary>
    public static RewardedAds Instance
    {
        get
        {
            if (instance == null)
            {
                if (prefab == null)
                {
                    prefab = BehaviourSingleton<BundleManager>.Instance.LoadAsset<GameObject>("Prefab/UI_ab_sg/ads.prefab");
                }
                instance = Instantiate(prefab).GetComponent<RewardedAds>();
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.AddListener(this);
            Advertisement.Initialize(gameId);
        }
    }

    public void OnDestroy()
    {
        StopAllCoroutines();
        if (Advertisement.isSupported)
        {
            Advertisement.RemoveListener(this);
        }
        instance = null;
        callBack = null;
        prefab = null;
    }

    public void PreLoad(string placementId)
    {
        // Stopping earlier coroutines means only the most recent PreLoad keeps polling.
        StopAllCoroutines();
        StartCoroutine(Load(placementId));
    }
    private IEnumerator Load(string placementId)
    {
        while (!Advertisement.isInitialized)
        {
            Debug.Log("等待广告初始化完成");
            yield return new WaitForSeconds(5);
        }
        // A load is requested only if the placement is not already ready, and the loop below then
        // waits for it.
        if(!Advertisement.IsReady(placementId))
        {
            Advertisement.Load(placementId);
        }
        while (!Advertisement.IsReady(placementId))
        {
            Debug.Log("等待广告加载完成");
            yield return new WaitForSeconds(5);
        }
        yield return null;
    }
    public const string gameId = "YOUR_UNITY_ADS_GAME_ID";
    public const string myPlacementId = "rewardedVideo";
    private Action<string, int> callBack;

    /// <summary>
    /// The codes are 0 for ready, 1 for not initialized, 2 for placement not ready and 3 for
    /// unsupported. Checks run in that priority, so an unsupported platform returns 3 even before
    /// initialization.
    /// </summary>
    public int IsCanPlay(string placementId)
    {
        if (!Advertisement.isSupported)
        {
            Debug.Log("不支持播放!");
            return 3;
        }
        if (!Advertisement.isInitialized)
        {
            Debug.Log("未完成初始化");
            return 1;
        }
        if (!Advertisement.IsReady(placementId))
        {
            return 2;
        }
        return 0;
    }

    /// <summary>
    /// 播放广告
    /// 0-播放中 1-初始化中 2-加载中 3-不支持播放
    /// </summary>
    /// <param name="placementId"></param>
    /// <param name="callBack"></param>
    /// <returns></returns>
    public int Play(string placementId, Action<string, int> callBack)
    {
        if (!Advertisement.isSupported)
        {
            Debug.Log("不支持播放!");
            return 3;
        }
        if (!Advertisement.isInitialized)
        {
            Debug.Log("未完成初始化");
            return 1;
        }
        // The new callback replaces any earlier one, so only the latest caller hears the finish
        // result.
        this.callBack = callBack;
        if (Advertisement.IsReady(placementId))
        {
            Advertisement.Show(placementId);
        }
        else
        {
            return 2;
        }
        return 0;
    }

    /// <summary>
    /// The callback receives the placement id and the ShowResult as an int for every outcome,
    /// including Failed.
    /// </summary>
    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        if (showResult == ShowResult.Finished)
        {
            Debug.Log("完成广告观看" + placementId);
        }
        else if (showResult == ShowResult.Skipped)
        {
            Debug.Log("跳过广告观看" + placementId);
        }
        else if (showResult == ShowResult.Failed)
        {
            Debug.LogWarning("The ad did not finish due to an error.");
            Debug.Log("失败广告观看" + placementId);
        }
        if(this.callBack!=null)
        {
            this.callBack.Invoke(placementId, (int)showResult);
        }
    }

    public void OnUnityAdsReady(string placementId)
    {
        Debug.Log(placementId + "准备完成!");
    }

    public void OnUnityAdsDidError(string message)
    {
        Debug.Log(message);
    }

    public void OnUnityAdsDidStart(string placementId)
    {
        Debug.Log("OnUnityAdsDidStart " + placementId);
    }
}
