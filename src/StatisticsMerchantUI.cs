/*
 * Drives the hidden merchant panel of the statistics screen. ShowBuy offers a full reset of the
 * shown mode's statistics for cMaxMoney coins. ShowNoMoney instead offers a rewarded ad worth
 * cEarnMoneyWatchAds coins if the ad cooldown has passed and an ad is loaded; otherwise it shows
 * the remaining wait and closes itself after three seconds. For a short cdTime after each opening,
 * button presses are ignored, and every close saves money data.
 */
using UnityEngine;

public class StatisticsMerchantUI : MonoBehaviour
{
    private const AdsMgr.AdsType cAdsType = AdsMgr.AdsType.Rewarded;
    public const uint cMaxMoney = 200;
    public const uint cEarnMoneyWatchAds = 50;

    /// <summary>
    /// Cooldown between merchant ads, in AppTimeMgr timestamp units: 72 * 1000 = 72000.
    /// </summary>
    private const int cWatchAdsCDTime = 72 * 1000;


    // Var

    public GameObject btnMen;
    public GameObject btnBuy;
    public GameObject btnNoBuy;

    public UILabel titleLabel;
    public UILabel priceLabel;
    public GameObject buyItem;

    public GameObject noMoneyItem;
    public GameObject btnNoMoneyGoodbye;
    public GameObject earnMoneyWatchAds;
    public GameObject noReadyAds;

    public StatisticsGameUI statGameUI;
    public StatisticsMerchantGetMoneyUI GetMoneyUI;
    public UILabel adsWaitTimeLabel;

    /// <summary>
    /// Close sets Idle. Sale, EarnMoneyWay and NoWayEarnMoney each have a layout in
    /// OnStateUpdateUI; other states leave the current layout unchanged.
    /// </summary>
    enum MerchantState : int
    { 
        Idle = 0,
        Sale,
        EarnMoneyWay,
        NoWayEarnMoney,
        GetMoneyAfterAds,
    }

    private MerchantState state;
    /// <summary>
    /// Seconds during which button presses are ignored after the panel opens. Update counts it down
    /// and runs the per-state update only after it goes negative.
    /// </summary>
    private float cdTime;
    private uint price;

    private AdsMgr.AdsResultCallback watchAdsCallback;

    // runtime begin
    float noWayEarnMoneyTime;
    bool isAdsNetReady;
    uint waitAdsTime;
    // runtime end

    // methods

    private void RunTimeVarInit()
    {
        noWayEarnMoneyTime = 0.0f;
        isAdsNetReady = false;
        waitAdsTime = 0;
    }

    // Use this for initialization
    void Start()
    {
        watchAdsCallback = OnWatchAdsCallback;

        UIEventListener.Get(btnBuy).onClick = OnBtnBuy;
        UIEventListener.Get(btnNoBuy).onClick = OnBtnNoBuy;
        UIEventListener.Get(btnNoMoneyGoodbye).onClick = OnBtnNoBuy;
        UIEventListener.Get(btnMen).onClick = OnBtnMen;
        UIEventListener.Get(earnMoneyWatchAds).onClick = OnBtnEarnMoneyByWatchAds;
    }

    public void OnInit()
    {
        CloseUI();
    }

    private void OnPriceInit()
    {
        price = cMaxMoney;
        priceLabel.text = string.Format("X{0}", price);
    }

    private void OnStateUpdateUI()
    {
        if ( state == MerchantState.Sale)
        {
            titleLabel.text = MultiLanguageOp.Inst.languageContent.GetStatement(10081);
            buyItem.SetActive(true);
            noMoneyItem.SetActive(false);
        }
        else if (state == MerchantState.NoWayEarnMoney)
        {
            titleLabel.text = MultiLanguageOp.Inst.languageContent.GetStatement(10082);
            buyItem.SetActive(false);
            noMoneyItem.SetActive(true);
            earnMoneyWatchAds.SetActive(false);
            // In this state an ad counts as loaded only when the cooldown is what blocks watching,
            // so noReadyAds marks exactly that case.
            if (isAdsNetReady)
            {
                noReadyAds.SetActive(true);
            }
            else
            {
                noReadyAds.SetActive(false);
            }
            adsWaitTimeLabel.text = StringOperation.SecondTimeToString(waitAdsTime);
        }
        else if (state == MerchantState.EarnMoneyWay)
        {
            titleLabel.text = MultiLanguageOp.Inst.languageContent.GetStatement(10083);
            buyItem.SetActive(false);
            noMoneyItem.SetActive(true);
            earnMoneyWatchAds.SetActive(true);
            noReadyAds.SetActive(false);
        }
    }

    public void ShowBuy()
    {
        RunTimeVarInit();
        OnPriceInit();
        cdTime = 0.45f;
        state = MerchantState.Sale;
        OnStateUpdateUI();

        gameObject.SetActive(true);
        KlondikeAudioMgr.Inst.SysPlayDing();
    }

    /// <summary>
    /// No sound is played here because WakeMenOnNoMoney plays either the ding or the error sound.
    /// </summary>
    public void ShowNoMoney()
    {
        RunTimeVarInit();
        cdTime = 0.45f;
        WakeMenOnNoMoney();
        OnStateUpdateUI();

        gameObject.SetActive(true);

    }

    private void CloseUI()
    {
        AppMoneyMgr.Inst.Save();
        state = MerchantState.Idle;
        gameObject.SetActive(false);
    }

    private void OnUpdateNoWayEarnMoney(float dt)
    {
        noWayEarnMoneyTime += dt;

        // waitAdsTime is at least 3 and the panel closes once more than 3 s have passed. The
        // truncated elapsed seconds therefore never exceed waitAdsTime, so this unsigned
        // subtraction stays non-negative.
        uint remain = waitAdsTime - (uint)noWayEarnMoneyTime;

        adsWaitTimeLabel.text = StringOperation.SecondTimeToString(remain);

        if ( noWayEarnMoneyTime > 3.0f)
        {
            CloseUI();
        }
    }

    private void DoOnUpdate( float dt )
    {
        if (state == MerchantState.NoWayEarnMoney)
        {
            OnUpdateNoWayEarnMoney(dt);
        }
    }

    private void Update()
    {
        // Per-frame state work runs only once the cooldown has gone negative; until then only the
        // countdown advances.
        if (cdTime < 0)
        {
            DoOnUpdate(Time.deltaTime);
            return;
        }

        cdTime -= Time.deltaTime;

    }

    private bool IsInCD()
    {
        if (cdTime > 0)
        {
            return true;
        }

        return false;
    }

    // callback

    void OnBtnNoBuy(GameObject obj)
    {

        if (IsInCD())
        {
            return;
        }

        CloseUI();

        KlondikeAudioMgr.Inst.PlayClick();
    }

    void OnBtnBuy(GameObject obj)
    {
        if (IsInCD())
        {
            return;
        }

        OnBuyResetStat();

        CloseUI();

        KlondikeAudioMgr.Inst.SysPlayCoins();
    }

    /// <summary>
    /// Returns true only if the cooldown has passed and AdsMgr reports a rewarded ad loaded.
    /// Otherwise waitAdsTime holds the rest of the cooldown plus 3, or just 3 when only the ad is
    /// missing. Example: last watch 100000, now 130000 → 30000 elapsed → 42000 left, plus 3 =
    /// 42003.
    /// </summary>
    bool IsAdsReady ()
    {
        uint currentTime = AppTimeMgr.Inst.GetCurrentTimeStamp();
        uint lastWatchTime = AppMoneyData.Inst.adsMerchantTime;

        isAdsNetReady = AdsMgr.Inst.IsReady(AdsMgr.AdsType.Rewarded);

        // The cast to long keeps a last-watch time later than the current time from wrapping
        // around and counting as cooled down.
        if ((long)currentTime - lastWatchTime >= cWatchAdsCDTime)
        {
          
            if (isAdsNetReady)
            {
                return true;
            }
        }
        else
        {
            waitAdsTime = lastWatchTime + cWatchAdsCDTime - currentTime;
        }

        waitAdsTime += 3;
        return false;
    }

    void WakeMenOnNoMoney()
    {
        if (IsAdsReady())
        {
            state = MerchantState.EarnMoneyWay;
            KlondikeAudioMgr.Inst.SysPlayDing();
        }
        else
        {
            state = MerchantState.NoWayEarnMoney;
            KlondikeAudioMgr.Inst.SysPlayError();
        }

        OnStateUpdateUI();
    }

    void OnBtnMen(GameObject obj)
    {
        if (IsInCD())
        {
            return;
        }
    }

    void OnBuyResetStat()
    {
        statGameUI.DoResetCurrentData();
        // price was set to cMaxMoney by OnPriceInit in ShowBuy.
        AppMoneyData.Inst.SubMoney(price);
    }
  
    void DoAcquireMoney()
    {
        AppMoneyData.Inst.AddMoney(cEarnMoneyWatchAds );
    }

    void OnFinishWatchAds()
    {
        // Without a reward panel, the coins go straight into the money data.
        if (GetMoneyUI == null || GetMoneyUI.gameObject == null)
        {
            DoAcquireMoney();
            return;
        }

        GetMoneyUI.Show(cEarnMoneyWatchAds);
    }

    void OnWatchAdsCallback(UnityEngine.Advertisements.ShowResult result)
    {
        // Only a fully watched ad pays out; any other result gives nothing.
        if (result == UnityEngine.Advertisements.ShowResult.Finished)
        {
           OnFinishWatchAds();
        }
      
    }

    void OnBtnEarnMoneyByWatchAds(GameObject obj)
    {
        // The watch time is stored and the panel closed right away, without waiting for the ad
        // result, so the cooldown starts whatever the outcome.
        AdsMgr.Inst.ShowAdsAsync(AdsMgr.AdsType.Rewarded, watchAdsCallback);
        SaveWatchAdsTime();
        CloseUI();
    }

    void SaveWatchAdsTime()
    {
        uint timeStamp = AppTimeMgr.Inst.GetCurrentTimeStamp();
        AppMoneyData.Inst.ChangeAdsMerchantTime(timeStamp);
    }
}
