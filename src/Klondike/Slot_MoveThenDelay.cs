/*
 * Moves a card and then holds it idle. One total duration is split between the move and the wait
 * by weights set in OnSettingInit.
 */
using UnityEngine;

namespace Klondike
{
	public class Slot_MoveThenDelay : AppearSlot
	{
		private float moveRate;
		private float delayRate;
		
		private AppearExeMove moveNode = new AppearExeMove();
		private AppearExeNothing delayNode = new AppearExeNothing();
		
		public Slot_MoveThenDelay()
		{
		}

		override public void OnInit()
		{
            sequences.Add(moveNode);
			sequences.Add(delayNode);
			
			base.OnInit();
		}

		public void OnSettingInit(int moveWeight, int delayWeight)
		{
			// Weights 1 and 1 give 0.5 each, so a 0.6 second Setup moves for 0.3 seconds and waits
			// for 0.3.
			moveRate = 1.0f * moveWeight / (delayWeight + moveWeight);
            delayRate = 1.0f * delayWeight / (delayWeight + moveWeight);
		}

		public void Setup(PockerCardLogic card, Vector3 start, Vector3 end, float time)
		{
			moveNode.SetupMove(card, start, end, time * moveRate);
			delayNode.SetupNothing(card, time * delayRate);
			
			OnStartRunning();
		}
	}		
}
