/*
 * Gives one zone a shake behavior and a flop behavior. Both are created in OnInit, which must run
 * first, and then receive reset, release and per-frame update calls in turn.
 */
using UnityEngine;

namespace Klondike
{
    public class ZoneBehaviorMgr
	{
		public ZoneBase zone;
		
		public BehaviorShake shake;
		public BehaviorFlop flop;


		public ZoneBehaviorMgr()
		{
		}

		private void InitNode()
		{
			shake = new BehaviorShake(this);
			shake.OnInit();

			flop = new BehaviorFlop(this);
			flop.OnInit();
		}

		private void ReleaseNode()
		{
			flop.OnRelease();
			shake.OnRelease();
		}

		public void OnInit(ZoneBase z)
		{
			zone = z;

			InitNode();
		}

	    public void OnRelease()
		{
			ReleaseNode();

			zone = null;
		}

		public void OnReset()
		{
			shake.OnReset();

			flop.OnReset();
		}

		public void OnUpdate(float dt)
		{
			shake.OnUpdate(dt);
			
			flop.OnUpdate(dt);
		}

		public bool HasRunningBehavior()
		{
			// Only the shake counts here; whether a flop is pending or running is reported
			// separately by flop.IsFloping.
			if (shake.isShaking)
			{
				return true;
			}
			
			return false;
		}
	}
}
