/*
 * Shows a reward panel holding a coin amount set by Show. Pressing its button adds that amount to
 * the player's money, saves, hides the panel and clears the amount, so a later press without a new
 * Show adds nothing.
 */
using UnityEngine;

public class StatisticsMerchantGetMoneyUI : MonoBehaviour
{
    // Var

    public GameObject btnGetMoney;
    private uint moneyCount;

    // methods

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(btnGetMoney).onClick = OnBtnGetMoney;
    }

    public void Show(uint money)
    {
        moneyCount = money;
        gameObject.SetActive(true);
    }

    private void CloseUI()
    {
        gameObject.SetActive(false);
        moneyCount = 0;
    }

    void OnBtnGetMoney(GameObject obj)
    {
        AppMoneyData.Inst.AddMoney(moneyCount);
        AppMoneyMgr.Inst.Save();

        CloseUI();
        KlondikeAudioMgr.Inst.SysPlayCoins();
    }

}
