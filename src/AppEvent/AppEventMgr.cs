/*
 * Provides a global publish/subscribe channel keyed by message name. Callers register EventProcess
 * handlers under names such as the constants below, and TriggerEvent calls every handler
 * registered for that name with a single object argument. AppEventMgr exposes the channel through
 * mEventOp and is reachable as Inst only between OnInit and OnRelease.
 */
using UnityEngine;

public class AppEventMgr {

    // const

    // setting event
    public const string msgSettingUIClose = "Setting_UIClose";
    public const string msgSettingAudioVolumChange = "Setting_AudioVolumChange";
    public const string msgSettingCardBackChange = "Setting_CardBackChange";
    public const string msgSettingCardFaceChange = "Setting_CardFaceChange";
    public const string msgSettingUseLeftHandChange = "Setting_UseLeftHandChange";

    // card back buy
    public const string msgBuyCardBack = "buy_newCardBack";


    // get gold
    public const string msgMoneyChanged = "gold_moneyChange";
    public const string msgCallChanged = "gold_callChange";

    // begin
    public const string msgCallUsed = "begin_callUsed";
    public const string msgOnGameReset = "game_OnReset";

    // member var

    public AppEvent.EventInterface mEventOp = new AppEvent.EventImp();


    // prop

    public static AppEventMgr Inst { get { return _Inst; } }

    // own method

    public void OnInit()
    {
        _Inst = this;
    }

    public void OnRelease()
    {
        _Inst = null;
    }

    private static AppEventMgr _Inst = null;
}

namespace AppEvent
{

    public delegate void EventProcess(object obj);

    public interface EventInterface
    {
        void RegisterEventProcess(string msg, EventProcess func);
        void UnRegisterEventProcess(string msg, EventProcess func);
        void TriggerEvent(string msg, object obj);
    }

    // Event impliment

    public class EventImp : EventInterface
    {
        /// <summary>
        /// A message name is present only while at least one handler is attached to it.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, EventProcess> mContainer =
        new System.Collections.Generic.Dictionary<string, EventProcess>();

        public void RegisterEventProcess(string msg, EventProcess func)
        {
            if (!mContainer.ContainsKey(msg))
            {
                mContainer.Add(msg, null);
            }

            // Adding to the null placeholder creates the delegate. Registering the same function
            // twice attaches it twice, and it then runs twice per trigger.
            mContainer[msg] += func;
        }

        public void UnRegisterEventProcess(string msg, EventProcess func)
        {
            if (!mContainer.ContainsKey(msg))
            {
                return;
            }

            // Delegate removal takes off the last matching occurrence. Removing a function that
            // was never added leaves the delegate unchanged.
            mContainer[msg] -= func;

            // Dropping keys that have no handlers means a stored delegate is never null, so the
            // ContainsKey check in TriggerEvent is enough.
            if (mContainer[msg] == null)
            {
                mContainer.Remove(msg);
            }
        }

        public void TriggerEvent(string msg, object obj)
        {
            if (!mContainer.ContainsKey(msg))
            {
                return;
            }
            // Handlers run synchronously in the order they were registered.
            mContainer[msg](obj);
        }
    }
}
