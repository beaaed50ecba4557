/*
 * Creates the gift and money ad logics and drives both from a once-per-second tick built from
 * frame time, money first and with a shared timestamp.
 */
using UnityEngine;

public class MainAdsLogic {

    public void OnInit(MainAdsCtrlUI ui) {
        giftLogic = new MainAdsGiftLogic();
        giftLogic.OnInit(ui.adsGiftUI);
        goldLogic = new MainAdsMoneyLogic();
        goldLogic.OnInit(ui.adsGoldUI);
    }

    public void OnRelease() {
        goldLogic.OnRelease();
        giftLogic.OnRelease();
    }

    void OnSecondUpdate() {
        uint timeStamp = AppTimeMgr.Inst.GetCurrentTimeStamp();
        goldLogic.OnSecondUpdate(timeStamp);
        giftLogic.OnSecondUpdate(timeStamp);
    }

    public void OnUpdate(float dt) {
        _time += dt;
        // At most one tick fires per frame. A 2.5 s frame fires once and carries 1.5 s, so the
        // next frame fires again.
        if (_time > 1f) {
            _time -= 1f;
            OnSecondUpdate();
        }
    }

    MainAdsGiftLogic giftLogic;

    MainAdsMoneyLogic goldLogic;

    private float _time;
}
