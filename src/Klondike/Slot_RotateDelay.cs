/*
 * Rotates a card and then waits. One duration is split between the two steps by weights that
 * OnSettingInit sets before Setup.
 */
using UnityEngine;

namespace Klondike
{
	public class Slot_RotateDelay : AppearSlot
	{
		private float rotateRate;
		private float delayRate;

		private AppearExeRotate rotateNode = new AppearExeRotate();
		private AppearExeNothing delayNode = new AppearExeNothing();
		
		public Slot_RotateDelay()
		{
		}

		override public void OnInit()
		{
            sequences.Add(rotateNode);
			sequences.Add(delayNode);
			
			base.OnInit();
		}

		public void OnSettingInit(int rotateWeight, int delayWeight)
		{
			int sum = delayWeight + rotateWeight;
			// Weights 3 and 1 give rotateRate 0.75 and delayRate 0.25; with time 0.4 that means
			// 0.3 seconds rotating and 0.1 waiting.
			rotateRate = 1.0f * rotateWeight / sum;
			delayRate = 1.0f * delayWeight / sum;
		}

		public void Setup(PockerCardLogic card, Vector3 start, Vector3 end, float time, float angle)
		{
			delayNode.SetupNothing(card, time * delayRate);
			rotateNode.SetupRotate(card, start, end, time * rotateRate, angle);
			
			OnStartRunning();
		}

	}		
}
