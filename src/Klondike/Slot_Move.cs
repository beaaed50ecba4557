/*
 * Moves one card in a straight line over the whole given time, with a single step that Setup
 * configures and starts at once.
 */
using UnityEngine;

namespace Klondike{
public class Slot_Move : AppearSlot
{
    AppearExeMove node = new AppearExeMove();

    public Slot_Move(){}

    public override void OnInit()
    {
        sequences.Add(node);
        base.OnInit();
    }

    public void Setup(PockerCardLogic card, Vector3 start, Vector3 end, float time)
    {
        node.SetupMove(card, start, end, time);
        OnStartRunning();
    }
}

}
