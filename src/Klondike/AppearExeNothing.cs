/*
 * A step that changes nothing on the card and only uses up its set time before the slot moves on.
 */
using UnityEngine;

namespace Klondike{
public class AppearExeNothing : AppearExeBase
{
    public AppearExeNothing() { }

    public void SetupNothing(PockerCardLogic card, float time)
    {
        OnBaseSetup(card, time);
    }

    public override void OnExecute(float rate)
    {}

    public override void OnStartRunning()
    {}
}

}
