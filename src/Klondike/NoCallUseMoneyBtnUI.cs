/*
 * Pay-with-coins button in the no-calls dialog. OnSettingInit checks whether the balance covers
 * the fixed price and sets the click flag and the mask to match. A click then either plays the
 * error sound or asks the parent dialog to make the purchase.
 */
using UnityEngine;

namespace Klondike
{
    public class NoCallUseMoneyBtnUI : MonoBehaviour 
    {
        bool canClick = false;
        public NoEnoughCallUI father;
        public GameObject mask;

        // Use this for initialization
        void Start () 
        {
            UIEventListener.Get(gameObject).onClick = OnBtnClickIt;
            
        }

        public void OnSettingInit()
        {
            // With the price of 30, a balance of 30 enables the button and a balance of 29 masks
            // it. The state changes only when the parent dialog opens, not when the balance
            // changes.
            if (AppMoneyData.Inst.money >= NoEnoughCallUI.cGetCallUseMoney)
            {
                canClick = true;
                mask.SetActive(false);
            }
            else
            {
                canClick = false;
                mask.SetActive(true);
            }
        }

        void OnBtnClickIt(GameObject obj)
        {
            if (canClick==false)
            {
                KlondikeAudioMgr.Inst.SysPlayError();
                return;
            }
            father.OnBtnUseMoney();
        }

     

    }
}
