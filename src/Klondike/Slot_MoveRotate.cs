/*
 * Runs a card move followed by a rotation inside one appear slot. One duration is split between
 * the two steps by integer weights, which OnSettingInit must set before Setup is called.
 */
using UnityEngine;

namespace Klondike
{
	public class Slot_MoveRotate : AppearSlot
	{
		private float rotateRate;
		private float moveRate;

		private AppearExeRotate rotateNode = new AppearExeRotate();
		private AppearExeMove moveNode = new AppearExeMove();
		
		public Slot_MoveRotate()
		{
		}

		override public void OnInit()
		{
            sequences.Add(moveNode);
			sequences.Add(rotateNode);
			
			base.OnInit();
		}

		public void OnSettingInit(int moveWeight, int rotateWeight)
		{
			int sum = rotateWeight + moveWeight;
			// Weights 3 and 1 give moveRate 0.75 and rotateRate 0.25; a zero sum divides by zero.
			rotateRate = 1.0f * rotateWeight / sum;
			moveRate = 1.0f * moveWeight / sum;
		}

		public void Setup(PockerCardLogic card, Vector3 start, Vector3 moveEnd, Vector3 rotateEnd, float time, float angle)
		{
			moveNode.SetupMove(card, start, moveEnd, time * moveRate);
			// The rotation starts at moveEnd, the point where the move stops, so the card
			// continues from where it is.
			rotateNode.SetupRotate(card, moveEnd, rotateEnd, time * rotateRate, angle);
			
			OnStartRunning();
		}

	}		
}
