/*
 * Watch-an-ad button in the no-calls dialog. It checks whether a rewarded ad is ready when the
 * dialog opens and again about once a second. When an ad is ready it shows the title unmasked;
 * otherwise the title is masked. A click is accepted only in the ready state: it asks the parent
 * to play the ad, then stores the current timestamp as the ad time and saves.
 */
using UnityEngine;

namespace Klondike
{
    public class NoCallWatchAdsBtnUI : MonoBehaviour
    {
        public NoEnoughCallUI father;
        public UILabel titleLabel;
        public UILabel cdLabel;
        public GameObject mask;
        /// <summary>
        /// Seconds built up since the last state check; reset to zero when the dialog opens.
        /// </summary>
        float time = 0;
        public enum AdsState
        {
            Hide=0,
            ShowAds,
            ShowTime
        }

        AdsState state;

       

        // Use this for initialization
        void Start () 
        {
            UIEventListener.Get(gameObject).onClick = OnBtnClickIt;
        }

        void OnBtnClickIt(GameObject obj)
        {
            if (state != AdsState.ShowAds)
            {
                KlondikeAudioMgr.Inst.SysPlayError();
                return;
            }
            father.OnBtnUseWatchAds();

            // The timestamp is stored after the parent has started the ad and is saved straight
            // away.
            uint timeStamp = AppTimeMgr.Inst.GetCurrentTimeStamp();
            AppMoneyData.Inst.ChangeAdsNoEnoughTime(timeStamp);
            AppMoneyMgr.Inst.Save();
        }

        public void OnSettingInit()
        {
            CheckState();
            time = 0;
        }

        void Update()
        {
            // Subtracting one instead of zeroing keeps the leftover, so checks stay about a second
            // apart. With 0.6 s frames the timer reads 0.6, then 1.2, which triggers a check and
            // leaves 0.2.
            time += Time.deltaTime;
            if (time > 1)
            {
                time -= 1;
                CheckState();
            }
        }

        void CheckState()
        {
            uint timeStamp = AppTimeMgr.Inst.GetCurrentTimeStamp();
            state = GetCurrentState(timeStamp);
            UpdateState(timeStamp);
        }


        void UpdateState(uint timeStamp)       
        {
            // Ready shows the title with the mask off so the button looks active. Hide keeps the
            // title but covers it with the mask.
            if (state == AdsState.ShowAds)
            {
                cdLabel.gameObject.SetActive(false);
                titleLabel.gameObject.SetActive(true);
                mask.SetActive(false);
            }
            else if (state == AdsState.Hide)
            {
                cdLabel.gameObject.SetActive(false);
                titleLabel.gameObject.SetActive(true);
                mask.SetActive(true);
            }
            else
            {
                cdLabel.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                mask.SetActive(true);

                uint endTime = AppMoneyData.Inst.adsNoEnoughCallTime;

                uint remainTime = 0; 
                if (endTime + AdsConfig.cNoEnoughCallCDTime >= timeStamp)
                {
                    remainTime = endTime + AdsConfig.cNoEnoughCallCDTime - timeStamp;
                }
                cdLabel.text = StringOperation.GetTimeString(remainTime); 
            }
        }

        AdsState GetCurrentState(uint timeStamp)
        {
            // The state depends only on whether the ad manager reports a rewarded ad ready.
            bool isready = AdsMgr.Inst.IsReady(AdsMgr.AdsType.Rewarded);
            if (isready)
            {
                return AdsState.ShowAds;
            }
            else
            {
                return AdsState.Hide;
            }
        }
    }
}
