/*
 * Makes a card wait, then flip it with a rotate step. The total time is split by two weights, with
 * the wait weight first. OnInit appends both steps, so it must run once. Setup starts the slot at
 * once.
 */
using UnityEngine;

namespace Klondike{
public class Slot_DelayRotate : AppearSlot
{
    private AppearExeRotate rotateNode = new AppearExeRotate();
    private AppearExeNothing delayNode = new AppearExeNothing();

    private float rotateRate;
    private float delayRate;

    public Slot_DelayRotate(){}

    public override void OnInit()
    {
        sequences.Add(delayNode);
        sequences.Add(rotateNode);
        base.OnInit();
    }

    public void OnSettingInit(int delayWeight, int rotateWeight)
    {
        // Example: weights (3,2) with time 0.5 give a 0.3 wait and a 0.2 rotate.
        int total = delayWeight + rotateWeight;
        rotateRate = 1f * rotateWeight / total;
        delayRate = 1f * delayWeight / total;
    }

    public void Setup(PockerCardLogic card, Vector3 start, Vector3 end, float time, float angle)
    {
        delayNode.SetupNothing(card, time * delayRate);
        rotateNode.SetupRotate(card, start, end, time * rotateRate, angle);
        OnStartRunning();
    }
}

}
