using UnityEngine;

/// <summary>
/// Keeps the money label in sync through the AppEventMgr.msgMoneyChanged event.
/// </summary>
public class MoneyCtrlUI : MonoBehaviour
{
    public UILabel moneyValueLabel;


    void OnUIInit()
    {
        moneyValueLabel.text = AppMoneyData.Inst.money.ToString();
    }

    // Use this for initialization
    void Awake()
    {
        OnUIInit();

        AppEventMgr.Inst.mEventOp.RegisterEventProcess(AppEventMgr.msgMoneyChanged, OnEventMoneyChange);
    }

    void OnDestroy()
    {
        // The null check covers teardown when the event manager has already been destroyed.
        if (AppEventMgr.Inst != null)
        {
            AppEventMgr.Inst.mEventOp.UnRegisterEventProcess(AppEventMgr.msgMoneyChanged, OnEventMoneyChange);
        }
    }

    void OnEventMoneyChange(object obj)
    {
        moneyValueLabel.text = AppMoneyData.Inst.money.ToString();
    }
}
