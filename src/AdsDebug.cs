/*
 * Stands in for real ads while debugging: whether each ad type is ready comes from the
 * inspector-set typeReadys array, indexed by the enum's integer value. Both show methods return -1
 * when not ready and 0 otherwise, and the async one reports Finished at once. Inst is set in Start
 * and cleared on destroy.
 */
using UnityEngine;
using UnityEngine.Advertisements;

// ============================================================
// 文件名：AdsDebug.cs
// 功能描述：广告调试管理
// ============================================================

public class AdsDebug : MonoBehaviour
{
    //-----------------------------
    static private AdsDebug _inst = null;
    static public AdsDebug Inst
    {
        get { return _inst; }
    }
    //-----------------------------

    public bool enableAdsDebug;

    // 广告节点
    public bool[] typeReadys;

    //-----------------------------
    private void Start()
    {
        OnInit();
    }
    private void OnDestroy()
    {
        OnRelease();
    }
    //-----------------------------
    private void OnInit()
    {
        _inst = this;
    }
    private void OnRelease()
    {
        _inst = null;
    }

    //-----------------------------
    public bool IsReady(AdsMgr.AdsType type)
    {
        // Throws if typeReadys has no entry at this type's index, for example Video15 (index 2)
        // needs at least three entries.
        return typeReadys[(int)type];
    }

    public int ShowAds(AdsMgr.AdsType type)
    {
        if (!typeReadys[(int)type])
            return -1;

        return 0;
    }
    public int ShowAdsAsync(AdsMgr.AdsType type, AdsMgr.AdsResultCallback func)
    {
        if (!typeReadys[(int)type])
            return -1;

        // The callback runs before this method returns, so the caller gets the result ahead of the
        // 0.
        if (func != null)
            func(ShowResult.Finished);

        return 0;
    }
    //-----------------------------

}
