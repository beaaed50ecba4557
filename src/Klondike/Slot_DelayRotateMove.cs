/*
 * Makes a card wait, flip from start to rotateEnd, then slide from rotateEnd to moveEnd. The move
 * begins where the rotate ends. The total time is split by three weights in the order wait,
 * rotate, move. OnInit appends the steps once; Setup configures them and starts the slot.
 */
using UnityEngine;

namespace Klondike{
public class Slot_DelayRotateMove : AppearSlot
{
    private AppearExeNothing delayNode = new AppearExeNothing();
    private AppearExeRotate rotateNode = new AppearExeRotate();
    private AppearExeMove moveNode = new AppearExeMove();

    float delayRate;
    float rotateRate;
    float moveRate;

    public Slot_DelayRotateMove(){}

    public override void OnInit()
    {
        sequences.Add(delayNode);
        sequences.Add(rotateNode);
        sequences.Add(moveNode);
        base.OnInit();
    }

    public void OnSettingInit(int delayWeight, int rotateWeight, int moveWeight)
    {
        // Example: weights (1,2,1) with time 0.4 give a 0.1 wait, a 0.2 rotate and a 0.1 move.
        int totalWeight = delayWeight + rotateWeight + moveWeight;
        delayRate = 1f * delayWeight/ totalWeight;
        rotateRate = 1f * rotateWeight/ totalWeight;
        moveRate = 1f * moveWeight / totalWeight;
    }

    public void Setup(PockerCardLogic card, Vector3 start, Vector3 rotateEnd, Vector3 moveEnd, float time, float angle)
    {
        delayNode.SetupNothing(card, time * delayRate);
        rotateNode.SetupRotate(card, start, rotateEnd, time * rotateRate, angle);
        moveNode.SetupMove(card, rotateEnd, moveEnd, time * moveRate);
        OnStartRunning();
    }
}

}
