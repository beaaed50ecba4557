/*
 * Tallies buried cards in the put zones by colour and rank, then logs how many ranks have exactly
 * two buried cards of one colour. OnInit allocates the 13-slot red and black tables and publishes
 * Inst. _DoEvaluate resets the tables, fills them from every put zone and then sums them through
 * EvaluateSum.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
    public class EvaluateStrategy
    {
        public static EvaluateStrategy Inst
        {
            get { return _inst; }
        }

        int[] reds;
        int[] blacks;

        public void OnInit()
        {
            reds = new int[13];
            blacks = new int[13];
            _inst = this;
        }

        public void OnRelease()
        {
            _inst = null;
        }

        public void OnReset()
        {

        }

        public void DoEvaluate()
        {

        }

        void EvaluatePocker(PockerCardLogic pocker)
        {
            // Expects rank values 1..13, which map to indexes 0..12.
            int index = pocker.value - 1;
            if (pocker.IsSuitRed())
            {
                reds[index]++;
            }
            else
            {
                blacks[index]++;
            }
        }

        void EvaluatePutZone(ZonePut putZone)
        {
            List<PockerCardLogic> list = putZone.allPockers;
            if (list.Count <= 1)
            {
                return;
            }

            // Skips the last card of each zone, so only cards under the top card are counted; a
            // zone with one card or none adds nothing.
            for (int i = 0; i < list.Count - 1; i++)
            {
                EvaluatePocker(list[i]);
            }
        }

        void _DoEvaluate()
        {
            for (int i = 0; i < 13; i++)
            {
                reds[i] = 0;
                blacks[i] = 0;
            }

            for (int i = 0; i < KlondikeZoneMgr.Inst.putZones.Length; i++)
            {
                EvaluatePutZone(KlondikeZoneMgr.Inst.putZones[i]);
            }

            EvaluateSum();
        }

        void EvaluateSum()
        {
            int sum = 0;
            for (int i = 0; i < 13; i++)
            {
                // A rank counts at most once, and if both colours have two, only red is logged;
                // two buried red 5s give sum 1 and log red 5.
                if (reds[i] == 2)
                {
                    sum++;
                    Debug.Log("red " + (i + 1));
                }
                else if (blacks[i] == 2)
                {
                    sum++;
                    Debug.Log("black " + (i + 1));
                }
            }

            Debug.Log("-------total : " + sum);
        }

        static EvaluateStrategy _inst = null;
    }

    
}
