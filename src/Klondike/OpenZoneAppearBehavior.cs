/*
 * Chooses and runs the open zone's current card animation. It holds one prebuilt behavior per kind
 * and card count, all created in the constructor and initialised by OnInit. Each Setup method
 * first finishes whatever is running, then configures the chosen behavior and makes it current,
 * together with a countdown equal to its total time and an optional second zone. OnUpdate advances
 * the current behavior and counts down. When the countdown drops below zero, the behavior is
 * terminated and the open zone, plus the second zone if one was given, is told to refresh.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Klondike{
public class OpenZoneAppearBehavior
{
    ZoneOpen zone;
    OpenBehaviorFromClose1 fromClose_1;
    OpenBehaviorFromClose2 fromClose_2;
    OpenBehaviorFromClose3 fromClose_3;
    OpenBehaviorFromCloseMore fromClose_More;

    OpenBehaviorToClose1 toClose_1;
    OpenBehaviorToClose2 toClose_2;
    OpenBehaviorToClose3 toClose_3;
    OpenBehaviorToCloseMore toClose_More;

    OpenBehaviorHorizontalOut horizontalOut;
    OpenBehaviorHorizontalIn horizontalIn;

    OpenBehaviorGoAndBack3 goAndBack_3;
    OpenBehaviorGoAndBack2 goAndBack_2;
    OpenBehaviorGoAndBack1 goAndBack_1;

    /// <summary>
    /// Null while idle; IsMoving reports whether it is set.
    /// </summary>
    OpenBehavior current;

    /// <summary>
    /// A second zone to refresh when the animation ends; the close zone for pile moves, and null
    /// for horizontal moves.
    /// </summary>
    ZoneBase tarZone;

    /// <summary>
    /// Seconds left before the current behavior is ended.
    /// </summary>
    float waitTime;

    public OpenZoneAppearBehavior(ZoneOpen z)
    {
        zone = z;
        fromClose_1 = new OpenBehaviorFromClose1(z);
        fromClose_2 = new OpenBehaviorFromClose2(z);
        fromClose_3 = new OpenBehaviorFromClose3(z);
        fromClose_More = new OpenBehaviorFromCloseMore(z);

        toClose_1 = new OpenBehaviorToClose1(z);
        toClose_2 = new OpenBehaviorToClose2(z);
        toClose_3 = new OpenBehaviorToClose3(z);
        toClose_More = new OpenBehaviorToCloseMore(z);

        horizontalOut = new OpenBehaviorHorizontalOut(z);
        horizontalIn = new OpenBehaviorHorizontalIn(z);

        goAndBack_3 = new OpenBehaviorGoAndBack3(z);
        goAndBack_2 = new OpenBehaviorGoAndBack2(z);
        goAndBack_1 = new OpenBehaviorGoAndBack1(z);
    }

    public bool IsMoving()
    {
        if(null != current)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Must run before any Setup call, since the behaviors build their slots in their own OnInit.
    /// </summary>
    public void OnInit()
    {
        fromClose_1.OnInit();
        fromClose_2.OnInit();
        fromClose_3.OnInit();
        fromClose_More.OnInit();

        toClose_1.OnInit();
        toClose_2.OnInit();
        toClose_3.OnInit();
        toClose_More.OnInit();

        horizontalOut.OnInit();
        horizontalIn.OnInit();

        goAndBack_3.OnInit();
        goAndBack_2.OnInit();
        goAndBack_1.OnInit();
    }

    public void OnRelease()
    {
        fromClose_1.OnRelease();
        fromClose_2.OnRelease();
        fromClose_3.OnRelease();
        fromClose_More.OnRelease();

        toClose_1.OnRelease();
        toClose_2.OnRelease();
        toClose_3.OnRelease();
        toClose_More.OnRelease();

        horizontalOut.OnRelease();
        horizontalIn.OnRelease();

        goAndBack_3.OnRelease();
        goAndBack_2.OnRelease();
        goAndBack_1.OnRelease();
    }

    public void OnUpdate(float dt)
    {
        if(null == current)
        {
            return;
        }
        current.OnUpdate(dt);

        // Example: waitTime 0.5 with frames of 0.2 leaves 0.3, then 0.1, then -0.1, so the
        // animation ends on the third frame. A value of exactly 0 waits one more frame.
        waitTime -= dt;
        if(waitTime < 0)
        {
            OnFinished();
        }
    }

    private void OnFinished()
    {
        if(null != current)
        {
            // Terminate is called on normal completion as well as on interruption, before current
            // is cleared.
            current.Terminate();
            current = null;
        }
        // Refreshes the open zone, then the target zone, which is cleared so a later finish cannot
        // refresh it again.
        zone.OnAppearUpdate();
        if(null != tarZone)
        {
            tarZone.OnAppearUpdate();
            tarZone = null;
        }
    }

    void SetCurrent(OpenBehavior beh, float time, ZoneBase tzone)
    {
        current = beh;
        waitTime = time;
        tarZone = tzone;
    }

    /// <summary>
    /// Finishes any shake or animation that is running before a new one starts, so cards are not
    /// left mid-move and the zones it was to refresh are refreshed.
    /// </summary>
    private void DoBeforeAppear()
    {
        if(zone.behaviorMgr.shake.isShaking)
        {
            zone.behaviorMgr.shake.Terminate();
        }
        if(null != current)
        {
            OnFinished();
        }
    }

    public void SetupHorizontalOut(List<PockerCardLogic> list, ZoneBase toZone)
    {
        // Horizontal moves use the general appear time and pass no target zone, so only the open
        // zone is refreshed.
        DoBeforeAppear();
        float time = KlondikeConfig.Inst.openZoneAppearTime;
        horizontalOut.Setup(list, time);
        SetCurrent(horizontalOut, time, null);
    }

    public void SetupHorizontalIn(List<PockerCardLogic> list, ZoneBase fromZone)
    {
        DoBeforeAppear();
        float time = KlondikeConfig.Inst.openZoneAppearTime;
        horizontalIn.Setup(list, time);
        SetCurrent(horizontalIn, time, null);
    }

    int rotateParam
    {
        get
        {
            // The sign flips every flip angle for the left-hand layout; the card-count methods
            // multiply 180 or -180 by it.
            if(ZoneLayoutCtrl.Inst.useLeftHand)
            {
                return -1;
            }
            return 1;
        }
    }

    public void SetupFromCloseZone(List<PockerCardLogic> list, int getCount)
    {
        DoBeforeAppear();
        float time = KlondikeConfig.Inst.openZoneAppearTime;
        ZoneBase closeZone = KlondikeZoneMgr.Inst.closeZone;

        // Counts 1 to 3 each have their own behavior and time; any other count, including 0, uses
        // the behavior for more cards with openToCloseMorePockerTime.
        if(getCount == 1)
        {
            time = KlondikeConfig.Inst.openZoneWithCloseTime_1;
            fromClose_1.Setup(list, 180 * rotateParam, time);
            SetCurrent(fromClose_1, time, closeZone);
        }
        else if(getCount == 2)
        {
            time = KlondikeConfig.Inst.openZoneWithCloseTime_2;
            fromClose_2.Setup(list, 180 * rotateParam, time);
            SetCurrent(fromClose_2, time, closeZone);
        }
        else if(getCount == 3)
        {
            time = KlondikeConfig.Inst.openZoneWithCloseTime_3;
            fromClose_3.Setup(list, 180 * rotateParam, time);
            SetCurrent(fromClose_3, time, closeZone);
        }
        else
        {
            time = KlondikeConfig.Inst.openToCloseMorePockerTime;
            fromClose_More.Setup(list, 180 * rotateParam, time);
            SetCurrent(fromClose_More, time, closeZone);
        }
    }

    public void SetupToCloseZone(List<PockerCardLogic> outList, List<PockerCardLogic> list, int putCount)
    {
        DoBeforeAppear();
        float time = KlondikeConfig.Inst.openZoneAppearTime;
        ZoneBase closeZone = KlondikeZoneMgr.Inst.closeZone;
        // Angles are the reverse of those for moves from the close zone: -180 right-handed, 180
        // left-handed.
        if(putCount == 1)
        {
            time = KlondikeConfig.Inst.openZoneWithCloseTime_1;
            toClose_1.Setup(outList, list, -180 * rotateParam, time);
            SetCurrent(toClose_1, time, closeZone);
        }
        else if(putCount == 2)
        {
            time = KlondikeConfig.Inst.openZoneWithCloseTime_2;
            toClose_2.Setup(outList, list, -180* rotateParam, time);
            SetCurrent(toClose_2, time, closeZone);
        }
        else if(putCount == 3)
        {
            time = KlondikeConfig.Inst.openZoneWithCloseTime_3;
            toClose_3.Setup(outList, list, -180* rotateParam, time);
            SetCurrent(toClose_3, time, closeZone);
        }
        else
        {
            time = KlondikeConfig.Inst.openToCloseMorePockerTime;
            toClose_More.Setup(outList, list, -180* rotateParam, time);
            SetCurrent(toClose_More, time, closeZone);
        }
    }

    public void SetupGoCloseAndBack(List<PockerCardLogic> list, int count)
    {
        DoBeforeAppear();
        float time = KlondikeConfig.Inst.openZoneAppearTime;
        ZoneBase closeZone = KlondikeZoneMgr.Inst.closeZone;
        // Only counts 1 to 3 start an animation. Any other count still finishes the previous one
        // in DoBeforeAppear, then leaves nothing running.
        if(count == 1)
        {
            time = KlondikeConfig.Inst.openZoneWithCloseTime_1;
            // The first angle is the to-close angle and the second the from-close angle, in that
            // order.
            goAndBack_1.Setup(list, -180 * rotateParam, 180 * rotateParam, time);
            SetCurrent(goAndBack_1, time, closeZone);
        }
        else if(count == 2)
        {
            time = KlondikeConfig.Inst.openZoneWithCloseTime_2;
            goAndBack_2.Setup(list, -180 * rotateParam, 180 * rotateParam, time);
            SetCurrent(goAndBack_2, time, closeZone);
        }
        else if(count == 3)
        {
            time = KlondikeConfig.Inst.openZoneWithCloseTime_3;
            goAndBack_3.Setup(list, -180 * rotateParam, 180 * rotateParam, time);
            SetCurrent(goAndBack_3, time, closeZone);
        }
    }
}

}
