using UnityEngine.Advertisements;

// This class holds the state machine logic of the advertisement gift.
public class MainAdsGiftLogic {
    /// <summary>
    /// Hide means the player has not yet won using a hint, or no ad is available. ShowAds means the
    /// 2-hour cooldown is over and an ad is ready.
    /// </summary>
    public enum GiftState {
        Hide,
        ShowAds,
        ShowTime // The waiting time until the next ad can be watched is shown.
    };

    public GiftState state {
        get {
            return _state;
        }
    }

    public uint waittingSecond {
        get {
            return _waittingSecond;
        }
    }

    void OnStateInit() {
        uint timeStamp = AppTimeMgr.Inst.GetCurrentTimeStamp();
        _state = GetCurrentState(timeStamp);
        OnEnterState(timeStamp);
    }

    public void OnInit(MainAdsGiftUI ui) {
        acquireGiftLogic = new MainAdsAcquireGiftLogic();
        acquireGiftLogic.OnInit(ui.acquireGiftUI);
        watchAdsCallback = new AdsMgr.AdsResultCallback(OnWatchAdsCallback);
        OnStateInit();
        this.giftUI = ui;
        this.giftUI.AdapterLogic(this);
        this.giftUI.OnInitUI();
    }

    public void OnRelease() {
        acquireGiftLogic.OnRelease();
    }

    void OnSecUpdateStateShowTime(uint timeStamp) {
        uint adsGiftTime = AppMoneyData.Inst.adsGiftTime;
        // Seconds left in the 2-hour (7200 s) cooldown. Example: watched at 1000, now 2000, so
        // 8200 - 2000 = 6200 seconds remain. The value is clamped to 0 once the cooldown has
        // passed.
        if (adsGiftTime + AdsConfig.cGiftCDTime >= timeStamp) {
            _waittingSecond = adsGiftTime + AdsConfig.cGiftCDTime - timeStamp;
        } else {
            _waittingSecond = 0;
        }
    }

    // The events when state is changed.
    void OnEnterState(uint timeStamp) {
        if (_state == GiftState.ShowTime) {
            OnSecUpdateStateShowTime(timeStamp);
        }
    }

    void CheckState(uint timeStamp) {
        GiftState newState = GetCurrentState(timeStamp);
        if (newState == _state)
            return;
        _state = newState;
        OnEnterState(timeStamp);
    }

    void OnAppearUpdate() {
        giftUI.OnUIUpdate();
    }

    /// <summary>
    /// The state is checked first so a state change enters correctly; ShowTime still refreshes the
    /// countdown every tick even when the state did not change.
    /// </summary>
    public void OnSecondUpdate(uint timeStamp) {
        this.CheckState(timeStamp);
        if (_state == GiftState.ShowTime) {
            OnSecUpdateStateShowTime(timeStamp);
        }
        OnAppearUpdate();
    }

    public void WatchAds() {
        // Check the status again
        if (_state != GiftState.ShowAds) {
            return;
        }
        // The watch time is saved as soon as the ad is requested, not in the callback, so the
        // cooldown starts even if the ad is never completed.
        AdsMgr.Inst.ShowAdsAsync(AdsMgr.AdsType.Rewarded, watchAdsCallback);
        SaveWatchAdsTime();
    }

    void SaveWatchAdsTime() {
        uint timeStamp = AppTimeMgr.Inst.GetCurrentTimeStamp();
        AppMoneyData.Inst.ChangeAdsGiftTime(timeStamp);
        AppMoneyMgr.Inst.Save();
        CheckState(timeStamp);
    }

    void OnFinishWatchAds() {
        acquireGiftLogic.AcquireGift();
        AppStatisticsData.Inst.ads.AddWatchGift();
    }

    void OnWatchAdsCallback(ShowResult result) {
        // Only a fully finished ad opens the gift.
        if (result == ShowResult.Finished) {
            OnFinishWatchAds();
        }
    }

    GiftState GetCurrentState(uint timeStamp) {
        if (AppBeginnerData.Inst.winOnUseCall == 0) {
            return GiftState.Hide;
        }
        uint adsGiftTime = AppMoneyData.Inst.adsGiftTime;
        bool isAdvertisementReady = AdsMgr.Inst.IsReady(AdsMgr.AdsType.Rewarded);
        // Once 7200 s have passed the icon appears only if an ad is ready. In the last 5 minutes
        // of the cooldown (from 6900 s) the countdown is hidden when no ad is ready.
        // The cast to long keeps a clock set back before adsGiftTime from wrapping around.
        if ((long)timeStamp - adsGiftTime >= AdsConfig.cGiftCDTime) {
            if (isAdvertisementReady) {
                return GiftState.ShowAds;
            }
            return GiftState.Hide;
        } else {
            if (!isAdvertisementReady && (long)timeStamp - adsGiftTime >= 115 * 60) {
                return GiftState.Hide;
            }
            return GiftState.ShowTime;
        }
    }

    MainAdsGiftUI giftUI;

    private GiftState _state;

    private uint _waittingSecond;

    private AdsMgr.AdsResultCallback watchAdsCallback;

    MainAdsAcquireGiftLogic acquireGiftLogic;
}
