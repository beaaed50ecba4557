/*
 * Wraps a single rotation of one card in an appear slot; Setup configures the rotation and starts
 * the slot running with the full duration.
 */
using UnityEngine;

namespace Klondike
{
	public class Slot_Rotate : AppearSlot
	{
		private AppearExeRotate node = new AppearExeRotate();
		
		public Slot_Rotate()
		{
		}

		override public void OnInit()
		{
            sequences.Add(node);
			
			base.OnInit();
		}

		public void Setup(PockerCardLogic card, Vector3 start, Vector3 end, float time, float angle)
		{
			node.SetupRotate(card, start, end, time, angle);
			
			OnStartRunning();
		}

	}		
}
