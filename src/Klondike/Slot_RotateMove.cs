/*
 * Rotates a card in place and then moves it. One duration is divided between the steps by weights
 * given to OnSettingInit before Setup.
 */
using UnityEngine;

namespace Klondike
{
	public class Slot_RotateMove : AppearSlot
	{
		private float rotateRate;
		private float moveRate;

		private AppearExeRotate rotateNode = new AppearExeRotate();
		private AppearExeMove moveNode = new AppearExeMove();
		
		public Slot_RotateMove()
		{
		}

		override public void OnInit()
		{
            sequences.Add(rotateNode);
			sequences.Add(moveNode);
			
			base.OnInit();
		}

		public void OnSettingInit(int rotateWeight, int moveWeight)
		{
			int sum = rotateWeight + moveWeight;
			rotateRate = 1.0f * rotateWeight / sum;
			moveRate = 1.0f * moveWeight / sum;
		}

		public void Setup(PockerCardLogic card, Vector3 start, Vector3 rotateEnd, Vector3 moveEnd, float time, float angle)
		{
			rotateNode.SetupRotate(card, start, rotateEnd, time * rotateRate, angle);
			// The move starts at rotateEnd, the point where the rotation finished.
			moveNode.SetupMove(card, rotateEnd, moveEnd, time * moveRate);
			
			OnStartRunning();
		}

	}		
}
