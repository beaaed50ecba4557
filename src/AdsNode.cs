/*
 * Wraps one placement ID for Unity Ads, checking readiness and showing through Advertisement. The
 * async show stores the caller's callback, and the shared ShowOptions send the result to
 * HandleShowResult, which forwards it. Both shows return -1 when not ready and 0 once shown.
 */
using UnityEngine;
using UnityEngine.Advertisements;

// ============================================================
// 文件名：AdsNode.cs
// 功能描述：广告节点类
// ============================================================

public class AdsNode
{
    ShowOptions options;
    string placementId;
    AdsMgr.AdsResultCallback resultCallback;

    public AdsNode(string id)
    {
        this.placementId = id;

        options = new ShowOptions();
        options.resultCallback = HandleShowResult;      
    }
    public bool IsReady()
    {
        return Advertisement.IsReady(placementId);
    }

    public int ShowAds()
    {
        if (!IsReady())
            return -1;

        Advertisement.Show(placementId);
        return 0;
    }

    public int ShowAdsAsync(AdsMgr.AdsResultCallback func)
    {
        if (!IsReady())
            return -1;

        // Only one pending callback is held, so a second async show before the first result
        // replaces it.
        resultCallback = func;
        Advertisement.Show(placementId, options);
        return 0;
    }

    void HandleShowResult(ShowResult result)
    {
        if (resultCallback != null)
            resultCallback(result);

        // Cleared so each stored callback handles a single result.
        resultCallback = null;
    }
}
