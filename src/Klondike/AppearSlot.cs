/*
 * Runs an ordered list of steps for one card, one at a time. A subclass fills the list in OnInit
 * and calls OnStartRunning after setting up every step. OnUpdate then feeds each frame's time into
 * the current step, and any time left when a step ends goes at once to the next step, which is
 * started first. Terminate runs the finish hook of every step not yet done.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Klondike{
public class AppearSlot
{
    protected List<AppearExeBase> sequences = new List<AppearExeBase>();

    protected int currentIdx;
    protected bool _isRunning;
    public bool isRunning{get{return _isRunning;}}

    public AppearSlot()
    {}

    public virtual void OnInit()
    {
    }

    public virtual void OnRelease()
    {
    }

    public virtual void Terminate()
    {
        if(!_isRunning)
        {
            return;
        }
        // Steps already finished are skipped; the current one and all later ones snap to their end
        // states.
        for(int i = currentIdx; i < sequences.Count; ++i)
        {
            sequences[i].Terminate();
        }
        OnFinished();
    }

    protected void OnStartRunning()
    {
        // Resetting the index lets the same slot run again after a new Setup.
        currentIdx = 0;
        OnStartRunningExeNode(currentIdx);
        _isRunning = true;
    }

    protected void OnFinished()
    {
        _isRunning = false;
    }

    private void OnStartRunningExeNode(int idx)
    {
        if((idx < 0) || (idx >= sequences.Count))
        {
            UnityEngine.Debug.LogError("OnStartRunningExeNode idx " + idx + ", count " + sequences.Count);
            return;
        }
        sequences[idx].OnStartRunning();
    }

    public void OnUpdate(float dt)
    {
        if(!_isRunning)
        {
            return;
        }
        if(currentIdx >= sequences.Count)
        {
            return;
        }
        bool isFinished = true;
        float remainTime = dt;
        // Example: dt 0.1 with 0.03 left in step 0 finishes that step, starts step 1 and gives it
        // 0.07 in the same loop. A step that returns false has zeroed remainTime, which ends the
        // loop.
        while(isFinished)  //当这个一个Update完成时，传入的时间不能完全使用。
        {
            AppearExeBase exe = sequences[currentIdx];
            isFinished = exe.OnUpdate(ref remainTime);
            if(isFinished)
            {
                currentIdx ++;
                // After the last step the slot stops running, and currentIdx stays at the count,
                // so later updates return early.
                if(currentIdx >= sequences.Count)
                {
                    OnSlotFinish();
                    break;
                }
                OnStartRunningExeNode(currentIdx);
            }
        }

    }

    private void OnSlotFinish()
    {
        _isRunning = false;
    }

}

}
