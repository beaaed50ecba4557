/*
 * Popup that shows one pending reward, either money or calls, and credits it through AppMoneyData
 * once it is claimed. The player can claim it with the button, or it is claimed automatically
 * after 15 seconds. ShowRewardMoney and ShowRewardCall store the amount, zero the other kind and
 * open the panel. Update counts the timer down, and DoPickMoney uses isPick so each showing grants
 * its reward once, then closes the panel and zeroes both counts.
 */
using UnityEngine;

public class MainAcquireRewardsUI : MonoBehaviour
{
    public GameObject btnAcquire;
    public GameObject moneyIcon;
    public GameObject callIcon;
    public UILabel countLabel;

    private float time;
    private bool isPick;
    private int moneyCount;
    private int callCount;

    private const float cAutoPickTime = 15.0f;

    private static MainAcquireRewardsUI _inst = null;

    public static MainAcquireRewardsUI Inst { get { return _inst; } }

    public void ShowRewardMoney(int money)
    {
        moneyCount = money;
        callCount = 0;
        moneyIcon.SetActive(true);
        callIcon.SetActive(false);
        // For example, 10 shows as "X10".
        countLabel.text = string.Format("X{0}", money);
        ShowUI();
    }

    public void ShowRewardCall(int call)
    {
        moneyCount = 0;
        callCount = call;
        moneyIcon.SetActive(false);
        callIcon.SetActive(true);
        countLabel.text = string.Format("X{0}", call);
        ShowUI();
    }

    private void DoLogicAcquire()
    {
        if (moneyCount != 0)
        {
            AppMoneyData.Inst.AddMoney((uint)moneyCount);
        }
        if (callCount != 0)
        {
            AppMoneyData.Inst.AddCall((uint)callCount);
        }
    }

    public void OnInitUI()
    {
        _inst = this;

        // The panel is hidden at once, so Unity delays its Start, and with it the button hookup,
        // until the first ShowUI activates it.
        CloseUI();
    }

    public void OnReleaseUI()
    {
        _inst = null;
    }

    void Awake()
    {
    }

    void OnDestroy()
    {
        OnReleaseUI();
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(btnAcquire).onClick = OnClickBtnAcquire;
    }

    // Update is called once per frame
    void Update()
    {
        if (isPick)
        {
            return;
        }

        // A negative timer means the countdown has already ended for this showing.
        if (time < 0.0f)
        {
            return;
        }

        time -= Time.deltaTime;
        if (time < 0.0f)
        {
            AutoPick();
        }
    }


    private void ShowUI()
    {
        // Every showing restarts the 15-second timer and re-arms the claim guard.
        time = cAutoPickTime;
        isPick = false;
        this.gameObject.SetActive(true);
        KlondikeAudioMgr.Inst.SysPlayAcquire();
    }

    private void CloseUI()
    {
        moneyCount = 0;
        callCount = 0;
        this.gameObject.SetActive(false);
    }

    private void AutoPick()
    {
        DoPickMoney();
    }

    private void DoPickMoney()
    {
        // This guard keeps a button click and the auto-claim from both crediting the reward in the
        // same showing.
        if (isPick)
        {
            return;
        }
        isPick = true;
        DoLogicAcquire();
        KlondikeAudioMgr.Inst.SysPlayCoins();
        CloseUI();
    }

    private void OnClickBtnAcquire(GameObject obj)
    {
        DoPickMoney();
    }
}
