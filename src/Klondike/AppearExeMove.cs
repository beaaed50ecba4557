/*
 * Slides a card in a straight line from a start point to an end point over the step's time. The
 * direction and length are worked out when the step starts, and the finish hook places the card
 * exactly on the end point.
 */
using UnityEngine;

namespace Klondike{
public class AppearExeMove : AppearExeBase
{
    private Vector3 startPos;
    private Vector3 endPos;
    private Vector3 dir;
    private float distance;

    public AppearExeMove() {}

    public void SetupMove(PockerCardLogic card, Vector3 start, Vector3 end, float time)
    {
        OnBaseSetup(card, time);
        startPos = start;
        endPos = end;

        OnSetupInit();
    }

    private void OnSetupInit()
    {
    }

    public override void OnStartRunning()
    {
        distance = Vector3.Distance(startPos, endPos);
        dir = (endPos - startPos).normalized;
        pocker.SetAppearPosition(startPos);
    }

    public override void OnExeFinished()
    {
        pocker.SetAppearPosition(endPos);
        base.OnExeFinished();
    }

    public override void OnExecute(float rate)
    {
        // Example: distance 10 and rate 0.5 put the card 5 units along dir from start, the
        // midpoint.
        Vector3 p = startPos + rate * distance * dir;
        pocker.SetAppearPosition(p);
    }
}

}
