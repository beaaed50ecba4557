/*
 * Flips a card from start to end, waits, then flips it back to start, with a separate angle for
 * each flip. Three weights split the total time in that order. Each rotate step switches the
 * picture once, so the card ends showing the side it started with. OnInit appends the steps once;
 * Setup configures them and starts the slot.
 */
using UnityEngine;

namespace Klondike{
public class Slot_RotateDelayRotate : AppearSlot
{
    private AppearExeRotate r1_Node = new AppearExeRotate();
    private AppearExeNothing delayNode = new AppearExeNothing();
    private AppearExeRotate r2_Node = new AppearExeRotate();

    private float rotate1Rate;
    private float delayRate;
    private float rotate2Rate;

    public Slot_RotateDelayRotate(){}

    public override void OnInit()
    {
        sequences.Add(r1_Node);
        sequences.Add(delayNode);
        sequences.Add(r2_Node);
        base.OnInit();
    }

    public void OnSettingInit(int r1_Weight, int delayWeight, int r2_Weight)
    {
        // Example: weights (2,1,2) with time 0.5 give a 0.2 flip, a 0.1 wait and a 0.2 flip back.
        int totalWeight = r1_Weight + delayWeight + r2_Weight;
        rotate1Rate = (float)r1_Weight / totalWeight;
        delayRate = (float)delayWeight / totalWeight;
        rotate2Rate = (float)r2_Weight / totalWeight;
    }

    public void Setup(PockerCardLogic card, Vector3 start, Vector3 end, float time, float angle1, float angle2)
    {
        r1_Node.SetupRotate(card, start, end, time * rotate1Rate, angle1);
        delayNode.SetupNothing(card, time * delayRate);
        r2_Node.SetupRotate(card, end, start, time * rotate2Rate, angle2);
        OnStartRunning();
    }
}

}
