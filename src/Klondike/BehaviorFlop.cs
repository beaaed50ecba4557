/*
 * Animates a card turning over about its Y axis in three steps. SetWaiting picks the zone's top
 * card and marks it pending, DoFlop starts the timed turn and plays the sound, and OnUpdate
 * interpolates the angle each frame until the configured flop time has passed. Partway through the
 * turn, the card's picture is swapped once, at an angle threshold chosen for each zone. Terminate
 * and OnReset end any pending or running flop at once, so the card is never left mid-turn.
 */
using UnityEngine;

namespace Klondike
{
	public class BehaviorFlop
	{
	    public enum FlopState
	    {
	        Idle,
	        WaittingFlop,
	        Floping,
	    }

	    private FlopState _state = FlopState.Idle;
	    public FlopState state
	    {
	        get
	        {
	            return _state;
	        }
	    }

		private ZoneBehaviorMgr behaviorMgr;
	    private float flopTime = 0f;
	    private float flopingTime = 0f;
		private bool isChange = false;
	    private PockerCardLogic pocker;
	    private float srcAngle = 0f;
	    private float dstAngle = 0f;
		private float flopAngle = 0f;

		public BehaviorFlop(ZoneBehaviorMgr mgr)
		{
			this.behaviorMgr = mgr;

			// The offset is the zone's position among the put zones, and InitFlopAngle uses it to
			// pick the picture-swap threshold.
			InitFlopAngle(mgr.zone.zoneId - ZoneIDMgr.cPutZoneIDBase);
		}

		private void InitFlopAngle(int offset)
		{
			// Offsets 0 to 6 each get their own threshold; any other offset, including a zone
			// outside the put range, falls back to 90.
			if (offset == 0)
				flopAngle = 74f;
			else if (offset == 1)
				flopAngle = 79f;
			else if (offset == 2)
				flopAngle = 84f;
			else if (offset == 3)
				flopAngle = 90f;
			else if (offset == 4)
				flopAngle = 95f;
			else if (offset == 5)
				flopAngle = 100f;
			else if (offset == 6)
				flopAngle = 105f;
			else
				flopAngle = 90f;
		}

		public void OnReset()
		{
			Terminate();
			
			ClearVar();
		}

		private void ClearVar()
		{
			_state = FlopState.Idle;
			pocker = null;
			srcAngle = 0f;
			dstAngle = 0f;
		}

		public void OnInit()
		{
			ClearVar();
		}

		public void OnRelease()
		{
		}

		public bool IsFloping()
		{
			if (_state == FlopState.Idle)
			{
				return false;
			}
			
			return true;
		}

		private void OnFlopFinish()
		{
            // This only logs and carries on, so a finish called outside the Floping state still
            // returns the behavior to Idle.
            if (_state != FlopState.Floping)
            {
                Debug.LogError("OnFlopFinish error , _state must be FlopState.Floping " + _state);
            }

            if (pocker != null)
            {
                pocker.FlushAppearUpdate();
            }

			_state = FlopState.Idle;
		}

	    public void OnUpdate(float dt)
		{
			if (_state != FlopState.Floping)
			{
				return;
			}

			flopingTime += dt;
			if (flopingTime >= flopTime)
			{
				// Once flopTime is reached or passed, the last step goes to OnFlopFinish instead
				// of writing an interpolated angle.
				OnFlopFinish();
				return;
			}

			// Linear interpolation: with flopTime 0.4, srcAngle 0 and dstAngle 180, at 0.1 seconds
			// the rate is 0.25 and the angle is 45.
			float rate = flopingTime / flopTime;
			float angle = srcAngle + (dstAngle - srcAngle) * rate;
			pocker.cardUI.transform.localEulerAngles = new Vector3(0, angle, 0);

			// change face or back
			if (!isChange && IsNeedChange(angle))
			{
				pocker.cardUI.SwitchPicture();
				isChange = true;
			}
		}

		private bool IsNeedChange(float angle)
		{
			// When turning toward 180, the swap happens once the angle climbs to flopAngle; when
			// turning toward 0, once it falls to it.
			if (dstAngle > 90f)
			{
				if (angle >= flopAngle)
					return true;				
			}
			else
			{
				if (angle <= flopAngle)
					return true;
			}
			
			return false;
		}
		
		public void SetWaiting()
		{
			_state = FlopState.WaittingFlop;
			// The card is captured now, so DoFlop and Terminate animate this card even if the
			// zone's top card changes afterwards.
			pocker = behaviorMgr.zone.GetTopPocker();
		}

		public void DoFlop()
		{
			if (!KlondikeAppearMgr.Inst.needUpdate)
			{
				Debug.LogError("Logic Execute Appear Flop !!!!!");
			}

			if (_state != FlopState.WaittingFlop)
			{
				Debug.LogError("DoFlop error , _state must be FlopState.WaittingFlop " + _state);
			}
			
			StartFloping();

			KlondikeAudioMgr.Inst.PlayFlop();
		}
		
		private void StartFloping()
		{
			_state = FlopState.Floping;
			flopingTime = 0f;
			isChange = false;
			flopTime = KlondikeConfig.Inst.flopTime;
			// The branch chooses the target angle from the card's facing, and the next line then
			// takes the start angle from the card's current rotation.
			if (pocker.isBack)
			{
				srcAngle = 0f;
				dstAngle = 180f;
			}
			else
			{
				srcAngle = 180f;
				dstAngle = 0f;
			}
			// StartFloping reads pocker here, so SetWaiting must have found a top card before
			// DoFlop or Terminate runs.
			srcAngle = pocker.cardUI.transform.localEulerAngles.y;
		}

		public void Terminate()
		{
			if (_state == FlopState.Idle)
			{
				return;
			}
			
			// A pending flop is started first so that OnFlopFinish sees the Floping state it
			// expects and flushes the card.
			if (_state == FlopState.WaittingFlop)
				StartFloping();
			
			OnFlopFinish();
		}
	}
}
