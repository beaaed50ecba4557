/*
 * Makes a card wait, move in a straight line and wait again. The total time is split by three
 * weights set in OnSettingInit. OnInit must run exactly once, because each call appends the three
 * steps again. Setup configures all three steps and starts the slot at once.
 */
using UnityEngine;

namespace Klondike{
public class Slot_DelayMoveDelay : AppearSlot
{
    AppearExeNothing delay1Node = new AppearExeNothing();
    AppearExeMove moveNode = new AppearExeMove();
    AppearExeNothing delay2Node = new AppearExeNothing();

    private float delay1Rate;
    private float moveRate;
    private float delay2Rate;

    public Slot_DelayMoveDelay(){}

    public override void OnInit()
    {
        sequences.Add(delay1Node);
        sequences.Add(moveNode);
        sequences.Add(delay2Node);
        base.OnInit();
    }

    public void OnSettingInit(int delay1Weight, int moveWeight, int delay2Weight)
    {
        // Example: weights (1,2,1) with time 0.4 give a 0.1 wait, a 0.2 move and a 0.1 wait.
        float t = delay1Weight + moveWeight + delay2Weight;
        delay1Rate = 1f * delay1Weight / t;
        moveRate = 1f * moveWeight / t;
        delay2Rate = 1f * delay2Weight / t;
    }

    public void Setup(PockerCardLogic card, Vector3 start, Vector3 end, float time)
    {
        delay1Node.SetupNothing(card, time * delay1Rate);
        moveNode.SetupMove( card, start, end, time * moveRate);
        delay2Node.SetupNothing(card, time * delay2Rate);
        OnStartRunning();
    }
}

}
