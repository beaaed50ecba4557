/*
 * Makes a card wait, then move in a straight line. The total time is split by two weights given as
 * wait first, then move. OnInit appends the steps in that order once; Setup configures them and
 * starts the slot.
 */
using UnityEngine;

namespace Klondike{
public class Slot_DelayThenMove : AppearSlot
{
    private AppearExeMove moveNode = new AppearExeMove();
    private AppearExeNothing delayNode = new AppearExeNothing();

    private float moveRate;
    private float delayRate;

    public Slot_DelayThenMove(){}

    public override void OnInit()
    {
        sequences.Add(delayNode);
        sequences.Add(moveNode);
        base.OnInit();
    }

    public void OnSettingInit(int delayWeight, int moveWeight)
    {
        // Example: weights (1,2) with time 0.3 give a 0.1 wait, then a 0.2 move.
        moveRate = 1f * moveWeight / (delayWeight + moveWeight);
        delayRate = 1f * delayWeight / (delayWeight + moveWeight);
    }

    public void Setup(PockerCardLogic card, Vector3 start, Vector3 end, float time)
    {
        delayNode.SetupNothing(card, time * delayRate);
        moveNode.SetupMove(card, start, end, time * moveRate);
        OnStartRunning();
    }
}

}
