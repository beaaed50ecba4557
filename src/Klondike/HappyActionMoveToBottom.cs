/*
 * Sends the collect-zone cards flying below the bottom of the layout one after another. DoAction
 * builds the ordered dispatch list. Each OnUpdate first releases at most one card when the release
 * timer runs out, spacing releases 0.18 s apart. It then advances every running move node and
 * drops the finished ones. The action is done once both lists are empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Klondike
{
    public class HappyActionMoveToBottom
    {
        const float cMovingTime = 2f;
        const float cMoveInterval = 0.18f;
		float dispatchTime;
        HappyActionDispatch dispatchWorker = new HappyActionDispatch();
        List<ActionMoveNode> runningList = new List<ActionMoveNode>();
        List<PockerCardLogic> dispatchList = new List<PockerCardLogic>();

        public HappyActionMoveToBottom()
        {
            
        }

		public void DoAction()
        {
            runningList.Clear();
            dispatchWorker.BuildDispatchList(dispatchList);
            // A zero timer makes the first OnUpdate release a card straight away.
            dispatchTime = 0;
        }

        public bool OnUpdate(float dt)
        {
            // dump card to dispatch list
            OnUpdateDispatchList(dt);
            // rebuild running list
            OnUpdateRunningList(dt);

            if(runningList.Count == 0 && dispatchList.Count == 0)            
                return true;            
            return false;
        }
        public void Terminate()
        {
        }

        private void DoMovePocker(PockerCardLogic pocker)
        {
            Vector3 dstPosition = GetRandomTargetPosition();
            ActionMoveNode node = new ActionMoveNode();
            // Each card's flight takes a random time between 2 and 4 seconds.
            float totalTime = Random.Range(cMovingTime, cMovingTime*2);
            node.Setup(pocker, dstPosition, totalTime);
            runningList.Add(node);
        }


        private void DispatchOnePocker()
        {
            PockerCardLogic card = dispatchList[0];
            dispatchList.RemoveAt(0);
            DoMovePocker(card);
        }

        private void OnUpdateDispatchList(float dt)
        {
            if(dispatchList.Count == 0)
            {
                return;
            }
            dispatchTime -= dt;
            // Only one card is released per call, even on a long frame. Leftover time is dropped
            // because the timer resets to the full interval.
            if (dispatchTime <= 0)
            {
                DispatchOnePocker();
                dispatchTime = cMoveInterval;
            }
        }

        private void OnUpdateRunningList(float dt)
        {
            // The index advances only when a node is kept, because RemoveAt shifts the next node
            // into slot i.
            for (int i = 0; i < runningList.Count;)
            {
                bool bFinished = runningList[i].OnUpdate(dt);
                if (bFinished)
                {
                    runningList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

        }

        Vector3 GetRandomTargetPosition()
        {
            float distMin = 0f;
            // Targets spread in x from the bottom-left x to the bottom-right x plus half the
            // screen width. y is lowered from posBottomLeft.y by half a card height, the bottom
            // bar height and 10 more units.
            float distMax = KlondikeLayout.Inst.screenWidth/2;
            float xMin = KlondikeLayout.Inst.posBottomLeft.x - distMin;
            float xMax = KlondikeLayout.Inst.posBottomRight.x + distMax;

            float value = Random.Range(xMin, xMax);
            Vector3 pos = KlondikeLayout.Inst.posBottomLeft;
            pos.x = value;
            pos.y -= KlondikeLayout.Inst.pockerHeight/2;
            pos.y -= KlondikeLayout.Inst.bottomBarHeight;
            pos.y -= 10;
            return pos;
        }
    }
}
