/*
 * Runs the statistics screen. Back or Escape returns to the main scene. Tapping the screen body
 * three times in quick succession opens the merchant panel, which offers the stats reset if the
 * player has enough money and the no-money flow otherwise. The tap counter shares a countdown with
 * Update, which clears the count once the window runs out.
 */
using UnityEngine;

public class StatisticsMainUI : MonoBehaviour
{

    // Var

    public GameObject btnBack;
    public GameObject btnBody;

    public StatisticsMerchantUI merchantUI;

    private int clickCount;
    /// <summary>
    /// A negative value means no tap window is open, and Update then skips the countdown.
    /// </summary>
    private float waitTime;

    // methods

    // callback

    private void OnInit()
    {
        merchantUI.OnInit();
    }

    private void OnVarInit()
    {
        OnResetMerchant();
    } 

    private void OnResetMerchant()
    {
        clickCount = 0;
        waitTime = -1.0f;
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(btnBack).onClick = OnBtnBack;
        UIEventListener.Get(btnBody).onClick = OnBtnBody;

        OnVarInit();
        // Hides the merchant panel, which stays inactive until three taps open it.
        OnInit();
    }

    void OnBtnBack(GameObject obj)
    {
        KlondikeAudioMgr.Inst.PlayClick();
        AppSceneSwitchHelp.Inst.SwitchSceneMain();
    }

    private void OnBtnBody(GameObject obj)
    {
        // Each tap restarts a 0.4 s window, so three taps count only if each comes within 0.4 s of
        // the previous one.
        waitTime = 0.4f;
        ++clickCount;
        if (clickCount >= 3)
        {
            OnBlackShopAppear();
            OnResetMerchant();
        }
    }


    private void OnBlackShopAppear()
    {
        // cMaxMoney is the price of the reset, so any player who can pay is offered it.
        if (AppMoneyData.Inst.money >= StatisticsMerchantUI.cMaxMoney)
        {
            merchantUI.ShowBuy();
        }
        else
        {
            merchantUI.ShowNoMoney();
        }
    }


    private void Update()
    {
        if ( KeyCodeChecker.HasBackKey() ) {
            AppSceneSwitchHelp.Inst.SwitchSceneMain();
            return;
        }

        if (waitTime <= 0)
        {
            return;
        }

        waitTime -= Time.deltaTime;
        if (waitTime <= 0 )
        {
            OnResetMerchant();
        }
    }
}
