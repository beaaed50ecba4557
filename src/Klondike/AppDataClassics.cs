/*
 * Adds a difficulty value to the shared game state, taken either from the new-game parameters or
 * from a loaded Classics header.
 */
using System;

namespace Klondike {
    public class AppDataClassics : AppDataNode {
        public class ParamClassicsNewGame : AppDataNode.ParamNewGame {
            public UInt32 difficulty;
        }

        private UInt32 _difficulty;

		public UInt32 difficulty {
			get { return _difficulty; }
		}

		public override void OnInit() {
			base.OnInit();
		}

		public override void OnRelease() {
			base.OnRelease();
		}

		public override void Clear() {
			base.Clear();
			_difficulty = 0;
		}

		public override void OnNewGameInit(AppDataNode.ParamNewGame param) {
			base.OnNewGameInit(param);

			// Throws InvalidCastException unless the caller passed a ParamClassicsNewGame.
			ParamClassicsNewGame cParam = 
				(ParamClassicsNewGame)param;

			_difficulty = cParam.difficulty;
		}

		public override void InitWithFileHdr(AppSaverNode.FileHdr hdr) {
			base.InitWithFileHdr(hdr);

			// Requires a ClassicsHdr, as created by AppSaverClassics.OnInit.
			AppSaverClassics.ClassicsHdr cHdr = 
				(AppSaverClassics.ClassicsHdr)hdr;

			_difficulty = cHdr.Difficulty;
		}
	}
}
