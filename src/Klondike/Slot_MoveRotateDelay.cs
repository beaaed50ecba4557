/*
 * Chains a move, a rotation and an idle wait for one card. One total duration is shared among the
 * three steps by weights set in OnSettingInit before Setup.
 */
using UnityEngine;

namespace Klondike
{
    public class Slot_MoveRotateDelay : AppearSlot
    {
        private float delayRate;
        private float rotateRate;
        private float moveRate;

        private AppearExeNothing delayNode = new AppearExeNothing();
        private AppearExeRotate rotateNode = new AppearExeRotate();
        private AppearExeMove moveNode = new AppearExeMove();

        public Slot_MoveRotateDelay()
        {
        }

        override public void OnInit()
        {
            sequences.Add(moveNode);
            sequences.Add(rotateNode);
            sequences.Add(delayNode);
            
            base.OnInit();
        }

        public void OnSettingInit(int moveWeight, int rotateWeight, int delayWeight)
        {
            // The three rates add up to 1. Weights 2, 1 and 1 give 0.5, 0.25 and 0.25, so a 0.8
            // second Setup spends 0.4 moving, 0.2 rotating and 0.2 waiting.
            int sum = delayWeight + rotateWeight + moveWeight;
            delayRate = 1.0f * delayWeight / sum;
            rotateRate = 1.0f * rotateWeight / sum;
            moveRate = 1.0f * moveWeight / sum;
        }

        public void Setup(PockerCardLogic card, Vector3 start, Vector3 moveEnd, Vector3 rotateEnd, float time, float angle)
        {
            moveNode.SetupMove(card, start, moveEnd, time * moveRate);
            // The rotation begins at moveEnd so it picks up where the move leaves the card.
            rotateNode.SetupRotate(card, moveEnd, rotateEnd, time * rotateRate, angle);
            delayNode.SetupNothing(card, time * delayRate);
            
            OnStartRunning();
        }
        
    }
}
