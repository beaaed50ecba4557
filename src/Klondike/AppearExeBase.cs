/*
 * Base for one timed step of a card's appear animation, run by a slot. A subclass's setup calls
 * OnBaseSetup with the card and duration. The slot then calls OnStartRunning once and OnUpdate
 * each frame. OnUpdate passes progress to OnExecute until time runs out, then hands back unused
 * time and calls OnExeFinished, where subclasses snap the card to its end state.
 */
using UnityEngine;

namespace Klondike{
public abstract class AppearExeBase
{
    /// <summary>
    /// Cleared by OnExeFinished, so a step must be set up again before it can run again.
    /// </summary>
    protected PockerCardLogic pocker;
    protected float executeTime;
    protected float usedTime;

    public abstract void OnStartRunning();

    public abstract void OnExecute(float rate);

    protected AppearExeBase()
    {}

    protected void OnBaseSetup(PockerCardLogic card, float time)
    {
        pocker = card;
        executeTime = time;
        usedTime = 0;
    }

    public virtual void OnInit()
    {
    }

    public virtual void OnRelease()
    {
    }

    public virtual void Terminate()
    {
        OnExeFinished();
    }

    public virtual bool OnUpdate(ref float time)
    {
        // Example: executeTime 0.4, usedTime 0.3 and time 0.15 give usedTime 0.45, so 0.05 goes
        // back to the caller and the step reports finished.
        usedTime += time;
        if(usedTime >= executeTime)
        {
            // The leftover time is worked out before the finish hook snaps the card to its end
            // state and zeroes the step's times.
            time = usedTime - executeTime;
            OnExeFinished();
            return true;
        }
        time = 0;
        // The rate stays below 1 because the finished case returned above; a zero executeTime also
        // finishes there, before it could divide.
        float r = usedTime / executeTime;
        OnExecute(r);
        return false;
    }

    public virtual void OnExeFinished()
    {
        pocker = null;
        executeTime = 0;
        usedTime = 0;
    }
}

}
