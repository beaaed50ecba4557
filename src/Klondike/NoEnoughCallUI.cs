/*
 * Dialog shown when the player has no call items. Opening it refreshes the balance label and both
 * purchase buttons, chooses a layout by whether the balance reaches the 30-coin price, pauses the
 * game and plays the dialog sound. From here the player can pay coins for one call, watch a
 * rewarded ad that leads to the acquire panel, start a new game, or close. Every path closes the
 * dialog, which resumes the game; the ad path pauses again until the ad reports back.
 */
using UnityEngine;

namespace Klondike
{
    public class NoEnoughCallUI : MonoBehaviour {
        static NoEnoughCallUI _inst = null;

        /// <summary>
        /// Price in coins of one call. The coin button uses the same constant to decide whether it
        /// can be clicked.
        /// </summary>
        public const uint cGetCallUseMoney = 30;

        public NoCallUseMoneyBtnUI useMoney;

        public NoCallWatchAdsBtnUI useWatchAds;

        public GameObject btnBack;
        public GameObject btnClose;
        public UILabel moneyLabel;

        public GameObject enoughMoneyObj;
        public GameObject noEnoughMoneyObj;
        public GameObject noMoneyBtnBack;
        public GameObject noMoneyBtnNewGame;
        public UILabel noMoneyNewGameLabel;

        /// <summary>
        /// Created once in Start and reused, so every ad request passes the same delegate instance.
        /// </summary>
        AdsMgr.AdsResultCallback watchAdsCallback;

        public static NoEnoughCallUI Inst
        {
            get { return _inst; }
        }


        // Use this for initialization
        void Start()
        {
            watchAdsCallback = OnWatchAdsCallback;
            UIEventListener.Get(btnBack).onClick = OnBtnClose;
            UIEventListener.Get(btnClose).onClick = OnBtnClose;
            UIEventListener.Get(noMoneyBtnBack).onClick = OnBtnClose;
            UIEventListener.Get(noMoneyBtnNewGame).onClick = OnBtnNewGame;
        }


        public void OnInit()
        {
            CloseUI();
            _inst = this;
        }

        public void OnRelease()
        {
            _inst = null;
        }

        void OnDestroy()
        {
            OnRelease();
        }

        void OnShowSetting()
        {
            bool isMoneyEnough = false;
            if (AppMoneyData.Inst.money >= cGetCallUseMoney)
            {
                isMoneyEnough = true;
            }

            // Both child buttons read the same balance as this check, so the coin button's mask
            // agrees with the layout shown.
            useMoney.OnSettingInit();
            useWatchAds.OnSettingInit();

            moneyLabel.text = AppMoneyData.Inst.money.ToString();
            if (isMoneyEnough)
            {
                enoughMoneyObj.SetActive(true);
                noEnoughMoneyObj.SetActive(false);
            }
            else
            {
                enoughMoneyObj.SetActive(false);
                noEnoughMoneyObj.SetActive(true);
            }

            // Daily mode and all other modes use different label statements (ids 10027 and 10022)
            // for the new-game button.
            if (GameModeMgr.Inst.currentMode == GameMode.Mode.DialyLeisure)
            {
                noMoneyNewGameLabel.text = MultiLanguageOp.Inst.languageContent.GetStatement(10027);
            }
            else
            {
                noMoneyNewGameLabel.text = MultiLanguageOp.Inst.languageContent.GetStatement(10022);
            }


            
        }

        public void Show()
        {
            gameObject.SetActive(true);
            OnShowSetting();

            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Pause();
            }

            KlondikeAudioMgr.Inst.PlayDialog();
        }

        public void CloseUI()
        {
            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Resume();
            }
            gameObject.SetActive(false);
        }

        void OnBtnClose(GameObject obj)
        {
            CloseUI();
        }

        void OnWatchAdsCallback(UnityEngine.Advertisements.ShowResult result)
        {
            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Resume();
            }

            // Any result other than Failed opens the acquire panel, which grants the item. The
            // game is resumed first, and the acquire panel pauses it again. This needs
            // GameAcquireCallUI to have run OnInit, or Inst is null.
            if (result == UnityEngine.Advertisements.ShowResult.Failed)
            {
                return;
            }
            GameAcquireCallUI.Inst.Show();
        }

        void OnBtnNewGame(GameObject obj)
        {
            CloseUI();
            // Closing resumes the game before the new deal is started.
            PlayerOperMgr.Inst.newGame.DirectDoStartNewGame();
        }

        public void OnBtnUseMoney()
        {
            CloseUI();
            KlondikeAudioMgr.Inst.SysPlayCoins();

            // Precondition: the balance covers cGetCallUseMoney. The coin button only passes
            // clicks on when its check at dialog open found enough coins.
            AppMoneyData.Inst.AddCall(1);
            AppMoneyData.Inst.SubMoney(cGetCallUseMoney);

            // CallNormal on the user-zone manager runs after the item has been added, and one save
            // then stores the new item count and coin balance.
            ZoneUserMgr.Inst.CallNormal();
            AppMoneyMgr.Inst.Save();
        }

        public void OnBtnUseWatchAds()      
        {
            CloseUI();
            // CloseUI has just resumed the game, so it is paused again for the duration of the ad.
            // OnWatchAdsCallback resumes it.
            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Pause();
            }

            AdsMgr.Inst.ShowAdsAsync(AdsMgr.AdsType.Rewarded, watchAdsCallback);
        }

    }
}
