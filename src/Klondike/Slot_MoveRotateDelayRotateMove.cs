/*
 * Sends a card on a round trip. It moves from start to moveEnd and flips to rotateEnd, then waits.
 * It flips back to moveEnd and moves back to start. Five weights split the total time in step
 * order. Each of the two rotate steps switches the card's picture once. OnInit appends the five
 * steps once; Setup configures them and starts the slot.
 */
using UnityEngine;

namespace Klondike{
public class Slot_MoveRotateDelayRotateMove : AppearSlot
{
    AppearExeMove m1_Node = new AppearExeMove();
    AppearExeRotate r1_Node = new AppearExeRotate();
    AppearExeNothing delayNode = new AppearExeNothing();
    AppearExeRotate r2_Node = new AppearExeRotate();
    AppearExeMove m2_Node = new AppearExeMove();

    float move1Rate;
    float rotate1Rate;
    float delayRate;
    float rotate2Rate;
    float move2Rate;

    public Slot_MoveRotateDelayRotateMove(){}

    public override void OnInit()
    {
        sequences.Add(m1_Node);
        sequences.Add(r1_Node);
        sequences.Add(delayNode);
        sequences.Add(r2_Node);
        sequences.Add(m2_Node);
        base.OnInit();
    }

    public void OnSettingInit(int m1_Weight, int r1_Weight, int delayWeight, int r2_Weight, int m2_Weight)
    {
        // Example: weights (1,2,1,2,1) with time 0.7 give 0.1, 0.2, 0.1, 0.2 and 0.1 for the five
        // steps.
        int total = r1_Weight + delayWeight + r2_Weight + m1_Weight + m2_Weight;
        move1Rate = (float)m1_Weight / total;
        rotate1Rate = (float)r1_Weight / total;
        delayRate = (float)delayWeight / total;
        rotate2Rate = (float)r2_Weight / total;
        move2Rate = (float)m2_Weight/ total;
    }

    public void Setup(PockerCardLogic card, Vector3 start, Vector3 moveEnd, Vector3 rotateEnd, float time, float angle1, float angle2)
    {
        m1_Node.SetupMove(card, start, moveEnd, time * move1Rate);
        r1_Node.SetupRotate(card, moveEnd, rotateEnd, time * rotate1Rate, angle1);
        delayNode.SetupNothing(card, time * delayRate);
        r2_Node.SetupRotate(card, rotateEnd, moveEnd, time * rotate2Rate, angle2);
        m2_Node.SetupMove(card, moveEnd, start, time * move2Rate);
        OnStartRunning();
    }
}

}
