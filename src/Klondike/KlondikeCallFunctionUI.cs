/*
 * In-game call button and its counter. Clicks go to the player's call user zone. Three app events
 * (call changed, call used and game reset) refresh the label holding the item count and the badge
 * that shows either a free marker or that count. Handlers are registered once in Awake and removed
 * in OnDestroy, and a flag makes removal happen only after registration has succeeded.
 */
using UnityEngine;

namespace Klondike
{
    public class KlondikeCallFunctionUI : MonoBehaviour 
    {
        /// <summary>
        /// Set only after all three registrations return, so OnDestroy skips unregistering for an
        /// object whose Awake did not finish.
        /// </summary>
        bool isRegister = false;
        public GameObject btnCall;
        public UILabel callCountLabel;
        public GameObject countObj;
        public GameObject freeObj;
        public GameObject maskObj;


        void Awake()
        {
            UIEventListener.Get(btnCall).onClick = OnBtnCall;

            AppEventMgr.Inst.mEventOp.RegisterEventProcess(AppEventMgr.msgCallChanged, OnEventCallChange);
            AppEventMgr.Inst.mEventOp.RegisterEventProcess(AppEventMgr.msgCallUsed, OnEventCallUsed);
            AppEventMgr.Inst.mEventOp.RegisterEventProcess(AppEventMgr.msgOnGameReset, OnEventGameReset);
            isRegister = true;

            // Awake refreshes only the count. Which badge is visible stays as it was set up until
            // the first event arrives.
            FlushCallCountLabel();
        }

        // Use this for initialization
        void Start () 
        {
           
        }

        void FlushFreeObj()
        {
            bool isFree=PlayerOperMgr.Inst.callUserZone.callChecker.IsCallFree();

            // The mask is hidden on every refresh, whichever badge is chosen.
            maskObj.SetActive(false);
            if (isFree)
            {
                freeObj.SetActive(true);
                countObj.SetActive(false);
            }
            else
            {
                countObj.SetActive(true);
                freeObj.SetActive(false);
            }
        }

        void OnDestroy()
        {
            if (!isRegister)
                return;

            isRegister = false;

            // When objects are torn down together, the event manager may already be gone, and
            // unregistering is skipped in that case.
            if (AppEventMgr.Inst != null)
            {
                AppEventMgr.Inst.mEventOp.UnRegisterEventProcess(AppEventMgr.msgCallChanged, OnEventCallChange);
                AppEventMgr.Inst.mEventOp.UnRegisterEventProcess(AppEventMgr.msgCallUsed, OnEventCallUsed);
                AppEventMgr.Inst.mEventOp.UnRegisterEventProcess(AppEventMgr.msgOnGameReset, OnEventGameReset);
            }
        }

        void OnBtnCall(GameObject obj)
        {
            PlayerOperMgr.Inst.callUserZone.DoOnClick();
        }

        void FlushCallCountLabel()
        {
            callCountLabel.text = AppMoneyData.Inst.call.ToString();
        }

        public void FlushAppearUpdate()       /* 刷新Unity中的信息 */
        {
              FlushCallCountLabel();
         
        }

        void OnEventCallChange(object obj)
        {
            FlushCallCountLabel();
            FlushFreeObj();
        }

        void OnEventCallUsed(object obj)
        {
            // The tip text is looked up by statement id in the current language. The count label
            // is not refreshed here; updating it is left to the call-changed event.
            string tips = MultiLanguageOp.Inst.languageContent.GetStatement(10093);
            MiniTipsUI.Inst.ShowTips(tips);

            FlushFreeObj();
        }

        void OnEventGameReset(object obj)
        {
            FlushCallCountLabel();
            FlushFreeObj();
        }

    }
}
