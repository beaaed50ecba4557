/*
 * Sign-in panel and its double-reward button. SignInUI reveals the current streak day by unmasking
 * its item and masking the others. It passes claims, from the acquire button or the current day's
 * item, to SignInLogicMgr. SignInDoubleBtnUI polls AdsMgr every frame until a rewarded ad is
 * ready, then shows its button, which asks the logic to play the ad.
 */
using UnityEngine;

public class SignInDoubleBtnUI : MonoBehaviour
{
    public GameObject       doubleBtn;
    /// <summary>
    /// Set by SignInLogicMgr.OnInit.
    /// </summary>
    public SignInLogicMgr   logic;

    private bool isReady;

    void Start()
    {
        isReady = false;
        doubleBtn.SetActive(false);
        CheckButton();
        UIEventListener.Get(doubleBtn).onClick = OnBtnClickDouble;
    }

    void Update()
    {
        CheckButton();
    }

    void CheckButton()
    {
        // Once an ad has been ready, the button stays visible and polling stops.
        if (isReady)
        {
            return;
        }
        isReady = AdsMgr.Inst.IsReady(AdsMgr.AdsType.Rewarded);
        if (isReady)
        {
            doubleBtn.SetActive(true);
        }
    }

    private void OnBtnClickDouble(GameObject obj)
    {
        logic.WatchAdsDouble();
    }
}

public class SignInUI : MonoBehaviour
{
    public SignInDayItemUI[]    dayItems;
    public GameObject           btnAcquire;
    public SignInDoubleBtnUI    doubleBtnUI;

    public SignInLogicMgr logic;

    /// <summary>
    /// Stays -1 until ShowSignInDays runs, which makes day-item clicks do nothing.
    /// </summary>
    private int currentDayIndex = -1;

    void Start()
    {
        UIEventListener.Get(btnAcquire).onClick = OnBtnClickAcquire;
        for (int i = 0; i < dayItems.Length; ++i)
        {
            UIEventListener.Get(dayItems[i].gameObject).onClick = OnBtnClickDayItem;
        }
    }

    public void ShowSignInDays(int signDays)
    {
        // Streak day 3 maps to item index 2.
        currentDayIndex = signDays - 1;
        if (currentDayIndex < 0 || currentDayIndex >= 7)
        {
            return;
        }

        for (int i = 0; i < dayItems.Length; ++i)
        {
            if (currentDayIndex == i)
            {
                dayItems[i].SetMaskEnable(false);
            }
            else
            {
                dayItems[i].SetMaskEnable(true);
            }
        }

        gameObject.SetActive(true);
        KlondikeAudioMgr.Inst.PlayDialog();
    }

    public void CloseUI()
    {
        gameObject.SetActive(false);
    }

    private void DoAcquire()
    {
        logic.DoAcquireReward();
    }

    private void OnBtnClickAcquire(GameObject obj)
    {
        DoAcquire();
    }

    private void OnBtnClickDayItem(GameObject obj)
    {
        if (currentDayIndex < 0 || currentDayIndex >= 7)
        {
            return;
        }

        // Only a click on the current day's item claims the reward; other items are ignored.
        if (dayItems[currentDayIndex].gameObject == obj)
        {
            DoAcquire();
        }
    }
}
