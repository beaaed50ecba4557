/*
 * Moves one card in a straight line from where it currently appears to a destination over a set
 * time, spinning it about z as it goes. Setup must run before OnUpdate. Each OnUpdate adds the
 * frame time and returns true once the total is reached, after snapping the card onto the
 * destination.
 */
using UnityEngine;

namespace Klondike
{

    public class ActionMoveNode
    {
        PockerCardLogic pocker;
        Vector3 srcPos;
        Vector3 dstPos;
        float totalTime;
        float movingTime;

        public ActionMoveNode()
        {

        }

        public void Setup(PockerCardLogic card, Vector3 dst, float time)
        {
            pocker = card;
            srcPos = card.GetAppearPosition();
            dstPos = dst;
            totalTime = time;
            movingTime = 0;
        }

        public bool OnUpdate(float dt)
        {
            movingTime += dt;

            if (movingTime >= totalTime)
            {
                OnMovingFinished();
                return true;
            }

            // Position is linear in the elapsed fraction; e.g. with totalTime 2 and movingTime
            // 0.5, perc is 0.25 and the card sits a quarter of the way along.
            float perc = movingTime / totalTime;
            float totalDist = Vector3.Distance(srcPos, dstPos);
            float movingDist = perc * totalDist;
            Vector3 direction = (dstPos - srcPos).normalized;
            Vector3 newPosition = srcPos + direction * movingDist;

            pocker.SetAppearPosition(newPosition);          

            Vector3 angles = pocker.cardUI.transform.localEulerAngles;
            float z = angles.z;
            // Spins at 540 degrees per second, wrapping back under 360.
            z += dt * 540;
            if (z > 360f)
                z -= 360f;
            angles.z = z;
            pocker.cardUI.transform.localEulerAngles = angles;
            return false;
        }

        private void OnMovingFinished()
        {
            pocker.SetAppearPosition(dstPos);            
        }

    }
}
