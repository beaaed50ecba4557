/*
 * Deals the opening layout by replaying a list of strategies: each step takes the top card of the
 * close zone, puts it on the put zone the strategy names, and gives that card the strategy's back
 * flag. Callers run Begin, then LicensingOnePocker until it stops returning 1, then End, which
 * refreshes the zones, returns to idle and runs evaluation. The strategy list is fetched once in
 * OnInit from the card preparer.
 */
using UnityEngine;

namespace Klondike
{
	public class FunctionLicensing
	{
		/// <summary>
		/// One dealing step: toPutZoneIndex indexes KlondikeZoneMgr.Inst.putZones, and isBack is
		/// the back flag given to the dealt card.
		/// </summary>
		public class Strategy
		{
			public int toPutZoneIndex;
			public bool isBack;
			public Strategy (int idx, bool back)
			{
				this.toPutZoneIndex = idx;
				this.isBack = back;
			}
		}

		private enum State {
			Idle,
			Licesing,
		}

		private Strategy[] strategys;
		private State state = State.Idle;
		private int currentStrategyIdx = -1;

		static private FunctionLicensing _inst = null;
		static public FunctionLicensing Inst {
			get {
				return _inst;
			}
		}

		public FunctionLicensing ()
		{
		}

		public void OnInit()
		{
			_inst = this;
			strategys = GameMode.Inst.prepareCard.GetLicensingStrategys ();
		}

		public void OnRelease()
		{
			_inst = null;
		}

		public void OnReset()
		{
		}

		public void Begin()
		{
			// A Begin while not idle is only logged; the index is still reset to 0 below.
			if (state != State.Idle) {
				Debug.LogError ("FunctionLicensing State Error on Begin : " + state);
			}
			state = State.Licesing;
			currentStrategyIdx = 0;
		}

		/// <summary>
		/// Returns the close zone's top card, which ExecuteStrategy deals next, or null once every
		/// strategy has run.
		/// </summary>
		public PockerCardLogic GetCurrentLicensingPocker()
		{
			if (currentStrategyIdx >= strategys.Length) {
				return null;
			}
			ZoneBase zone = KlondikeZoneMgr.Inst.closeZone;
			return zone.GetTopPocker ();
		}

		public ZonePut GetCurrentTargetZone()
		{
			if (currentStrategyIdx >= strategys.Length) {
				return null;
			}
			return KlondikeZoneMgr.Inst.putZones [strategys [currentStrategyIdx].toPutZoneIndex];
		}

		// -1 error , 0 end , 1 continue
		public int LicensingOnePocker()
		{
			if (currentStrategyIdx >= strategys.Length || currentStrategyIdx < 0) {
				Debug.LogError("FunctionLicensing LicensingOnePocker error : " + currentStrategyIdx);
				return -1;
			}
			ExecuteStrategy (strategys[currentStrategyIdx]);
			currentStrategyIdx++;
			if (currentStrategyIdx == strategys.Length) {
				return 0;
			}
			return 1;
		}

		public void End()
		{
			KlondikeZoneMgr.Inst.LogicUpdate ();
			state = State.Idle;
			currentStrategyIdx = -1;
			EvaluateStrategy.Inst.DoEvaluate ();
		}

		private void ExecuteStrategy(Strategy sty)
		{
			ZonePut zoneTo = KlondikeZoneMgr.Inst.putZones[sty.toPutZoneIndex];
			KlondikeZoneMgr.Inst.closeZone.MovePockerOnly(zoneTo, 1);
			PockerCardLogic top = zoneTo.GetTopPocker();
			top.SetLogicBackFlag(sty.isBack);
			if (KlondikeAppearMgr.Inst.needUpdate) {
				zoneTo.OnLogicUpdate ();
				zoneTo.OnAppearUpdate ();
			}
		}
	}
}
