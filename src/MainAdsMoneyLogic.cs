/*
 * Controls the watch-ad-for-money button. On each second tick the state is recomputed from the
 * beginner flag, ad readiness and the last watch time, then pushed to MainAdsMoneyUI. Watching
 * requests a rewarded ad and at once stores the request time to start the cooldown. The 30 reward
 * goes to ShowRewardMoney only when the ad reports Finished.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MainAdsAcquireMoneyLogic {
    public void OnInit() {
    }

    public void OnRelease() {
    }

    public void AcquireMoney() {
        MainAcquireRewardsUI.Inst.ShowRewardMoney(30);
    }
}

public class MainAdsMoneyLogic {
    public enum MoneyState {
        Hide,
        Show
    };

    public MoneyState state {
        get {
            return _state;
        }
    }

    void OnStateInit() {
        uint timeStamp = AppTimeMgr.Inst.GetCurrentTimeStamp();
        _state = GetCurrentState(timeStamp);
        OnEnterState(timeStamp);
    }

    /// <summary>
    /// OnStateInit runs before the UI is attached, so OnInitUI reads a state that is already
    /// computed.
    /// </summary>
    public void OnInit(MainAdsMoneyUI ui) {
        acquireMoneyLogic = new MainAdsAcquireMoneyLogic();
        acquireMoneyLogic.OnInit();
        watchAdsCallback = new AdsMgr.AdsResultCallback(OnWatchAdsCallback);
        OnStateInit();
        moneyUI = ui;
        moneyUI.AdapterLogic(this);
        moneyUI.OnInitUI();
    }

    public void OnRelease() {
        acquireMoneyLogic.OnRelease();
    }

    public void WatchAds() {
        if (_state != MoneyState.Show) {
            return;
        }
        // The ad plays asynchronously, and the timestamp is saved right after the request rather
        // than in the callback. A skipped or failed ad therefore still starts the cooldown.
        AdsMgr.Inst.ShowAdsAsync(AdsMgr.AdsType.Rewarded, watchAdsCallback);
        SaveWatchAdsTime();
    }

    void SaveWatchAdsTime() {
        uint timeStamp = AppTimeMgr.Inst.GetCurrentTimeStamp();
        AppMoneyData.Inst.ChangeAdsMoneyTime(timeStamp);
        AppMoneyMgr.Inst.Save();
        CheckState(timeStamp);

    }

    void CheckState(uint timeStamp) {
        MoneyState newState = GetCurrentState(timeStamp);
        if (newState == _state)
            return;
        _state = newState;
        OnEnterState(timeStamp);
    }

    void OnAppearUpdate() {
        moneyUI.OnUIUpdate();
    }

    // This method is called every second.
    public void OnSecondUpdate(uint timeStamp) {
        CheckState(timeStamp);
        OnAppearUpdate();
    }

    void OnEnterState(uint timeStamp) {
    }

    void OnFinishWatchAds() {
        acquireMoneyLogic.AcquireMoney();
        AppStatisticsData.Inst.ads.AddWatchMoney();
    }

    void OnWatchAdsCallback(ShowResult result) {
        // Only a fully finished ad pays out.
        if (result == ShowResult.Finished) {
            OnFinishWatchAds();
        }
    }

    /// <summary>
    /// The button is visible only when the beginner flag is nonzero, a rewarded ad is ready, and at
    /// least cMoneyCDTime seconds have passed since the last recorded watch. If any condition
    /// fails, the button is hidden.
    /// </summary>
    MoneyState GetCurrentState(uint timeStamp) {
        if (AppBeginnerData.Inst.winOnUseCall == 0) {
            return MoneyState.Hide;
        }
        bool isAdvertisementReady = AdsMgr.Inst.IsReady(AdsMgr.AdsType.Rewarded);
        if (!isAdvertisementReady) {
            return MoneyState.Hide;
        }
        uint adsMoneyTime = AppMoneyData.Inst.adsMoneyTime;
        // The cast to long keeps a clock set back before the last ad from wrapping around.
        if ((long)timeStamp - adsMoneyTime >= AdsConfig.cMoneyCDTime) {
            return MoneyState.Show;
        }
        return MoneyState.Hide;
    }

    MainAdsMoneyUI moneyUI;

    MainAdsAcquireMoneyLogic acquireMoneyLogic;

    private AdsMgr.AdsResultCallback watchAdsCallback;

    private MoneyState _state;
}
