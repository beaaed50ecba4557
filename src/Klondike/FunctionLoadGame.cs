/*
 * Rebuilds a game from saved data with visual updates switched off: cards are prepared, dealt
 * through FunctionLicensing, the state moves to Playing, and each recorded command id is executed
 * again in saved order. Afterwards visuals are re-enabled and flushed once, unless the game has
 * reached the Happy state.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
	public class FunctionLoadGame
	{
		static private FunctionLoadGame _inst = null;
		static public FunctionLoadGame Inst {
			get {
				return _inst;
			}
		}

		public FunctionLoadGame ()
		{
		}

		public void OnInit()
		{
			_inst = this;
		}

		public void OnRelease()
		{
			_inst = null;
		}

		public void OnReset()
		{
		}

		public void StartLoadGame()
		{
			KlondikeAppearMgr.Inst.DisableUpdate ();
			ExecuteLogic ();
			KlondikeAppearMgr.Inst.EnableUpdate ();
			FlushUpdate ();
		}

		private void ExecuteLicensing()
		{
		    FunctionLicensing.Inst.Begin();
			while(FunctionLicensing.Inst.LicensingOnePocker() == 1);
			FunctionLicensing.Inst.End ();
		}

		private void ExecuteCmd()
		{
			List<uint> cmdList = AppKlondikeModeMgr.Inst.current.cmdContainer.GetCmdList ();
			int size = cmdList.Count;
			for (int i = 0; i < size; ++i)
			{
				uint cmdId = cmdList [i];
				CmdMgr.Inst.ExecuteCmd (cmdId);
			}
		}

		private void ExecuteLogic()
		{
			GameMode.Inst.prepareCard.OnPrepareCard ();
			ExecuteLicensing ();
			KlondikeGameState.Inst.GoTo (StateBase.GameState.Playing);
			ExecuteCmd ();
		}

		private void FlushUpdate()
		{
			if (KlondikeGameState.Inst.state == StateBase.GameState.Happy) {
				return;
			}
			KlondikeZoneMgr.Inst.LogicUpdate ();
			KlondikeAppearMgr.Inst.FlushAppearUpdate ();
		}

	}
}
