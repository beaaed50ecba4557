/*
 * Reward panel that grants one call item. Show pauses the game and plays the acquire sound. The
 * acquire button adds the item, saves, records an ad-watch statistic for the current mode, and
 * then closes the panel, which resumes the game. The static instance is published by OnInit and
 * cleared on release or destruction, so Inst is null outside that window.
 */
using UnityEngine;

namespace Klondike
{
    public class GameAcquireCallUI : MonoBehaviour {
        static GameAcquireCallUI _inst = null;
        public GameObject btnAcquire;

        public static GameAcquireCallUI Inst
        {
            get { return _inst; }
        }

        void Start () {
            UIEventListener.Get(btnAcquire).onClick = OnBtnClickIt;
        }

        public void Show()
        {
            gameObject.SetActive(true);

            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Pause();
            }

            KlondikeAudioMgr.Inst.SysPlayAcquire();
        }

        void CloseUI()
        {
            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Resume();
            }

            gameObject.SetActive(false);
        }

        public void OnInit()
        {
            // Inst becomes valid here, and NoEnoughCallUI depends on it when a rewarded ad
            // finishes. CloseUI leaves the panel hidden at start-up.
            _inst = this;
            CloseUI();
        }

        public void OnRelease()
        {
            _inst = null;
        }

        void OnDestroy()
        {
            OnRelease();
        }

        void OnBtnClickIt(GameObject obj)
        {
            KlondikeAudioMgr.Inst.PlayClick();

            // The item is granted and saved before the panel closes, so the game resumes with the
            // new count already stored.
            DoGetCall();

            CloseUI();
     
        }

        void DoGetCall()
        {
            AppMoneyData.Inst.AddCall(1); //增加1个道具卡

            AppMoneyMgr.Inst.Save();

            OnStatAds();
        }


        void OnStatAds()
        {
            // Only the three listed modes are counted. In any other mode the item is still
            // granted, but no statistic is recorded.
            if (GameModeMgr.Inst.currentMode == GameMode.Mode.DialyLeisure)
            {
                AppStatisticsData.Inst.ads.AddWatchForTicket_Dialy();
            }
            else if (GameModeMgr.Inst.currentMode == GameMode.Mode.Leisure)
            {
                AppStatisticsData.Inst.ads.AddWatchForTicket_Leisure();
            }
            else if (GameModeMgr.Inst.currentMode == GameMode.Mode.Kids)
            {
                AppStatisticsData.Inst.ads.AddWatchForTicket_Kids();
            }
        }
    }
}
