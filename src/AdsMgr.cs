using UnityEngine;
using UnityEngine.Advertisements;

// ============================================================
// 文件名：AdsMgr.cs
// 功能描述：广告管理
// ============================================================

public class AdsMgr : MonoBehaviour
{
    // 广告类型
    //-------------------------
    public enum AdsType
    {
        Rewarded = 0,       // 标准-奖励
        Video10,            // 标准
        Video15,            // 标准
        RVideo15,           // 奖励
        /// <summary>
        /// Count must stay last, because it sizes the node array. placementIds needs one entry per
        /// type, in this order.
        /// </summary>
        Count,              // 总数
    }
    //-------------------------

    // 广告回调
    //-------------------------
    public delegate void AdsResultCallback(ShowResult result);
    //-------------------------

    //-----------------------------
    static private AdsMgr _inst = null;
    static public AdsMgr Inst
    {
        get { return _inst; }
    }

    public string iosGameId;
    public string googleGameId;
    public string[] placementIds;
    //-----------------------------

    // 广告节点
    AdsNode[] nodes;

    //-----------------------------
    private void InitAdsNode()
    {
        int count = (int)AdsType.Count;
        nodes = new AdsNode[count];

        for(int i = 0; i < count; ++i)
        {
            // Throws if placementIds has fewer than Count entries.
            nodes[i] = new AdsNode(placementIds[i]);
        }
    }
    private void InitAdvertisement()
    {
        string gameId = string.Empty;
#if UNITY_IOS
        gameId = iosGameId;
#else
        gameId = googleGameId;
#endif

        // Initialization is skipped where ads are unsupported, but the nodes are still built.
        if (Advertisement.isSupported)
            Advertisement.Initialize(gameId);
    }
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
        InitAdvertisement();
        InitAdsNode();

        // Inst is set only after both inits, so it stays null before Start and after destroy.
        _inst = this;
    }
    private void OnRelease()
    {
        _inst = null;
    }
    //-----------------------------
    AdsNode GetNode(AdsType type)
    {
        return nodes[(int)type];
    }
    // 广告调试打开时(调试场景的按钮), 由 AdsDebug 代替广告
    bool IsAdsDebug()
    {
        return AdsDebug.Inst != null && AdsDebug.Inst.enableAdsDebug;
    }
    public bool IsReady(AdsType type)
    {
        if (IsAdsDebug())
            return AdsDebug.Inst.IsReady(type);
        AdsNode node = GetNode(type);       
        return node.IsReady();
    }
    public int ShowAds(AdsType type)
    {       
        if (IsAdsDebug())
            return AdsDebug.Inst.ShowAds(type);
        AdsNode node = GetNode(type);
        return node.ShowAds();
    }
    /// <summary>
    /// Returns -1 when the ad is not ready, and func is then never called. A return of 0 means the
    /// result arrives later through func.
    /// </summary>
    public int ShowAdsAsync(AdsType type, AdsResultCallback func)
    {
        if (IsAdsDebug())
            return AdsDebug.Inst.ShowAdsAsync(type, func);
        AdsNode node = GetNode(type);
        return node.ShowAdsAsync(func);
    }
    //-----------------------------

}
