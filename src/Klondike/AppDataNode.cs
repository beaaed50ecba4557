/*
 * Base game state shared by every mode: the two halves of the shuffle seed, the flop count and an
 * elapsed game-time counter. It is filled either from new-game parameters or from a loaded save
 * header. The savers read it back through the getters when building a header.
 */
using System;

namespace Klondike {
	public class AppDataNode {
        public class ParamNewGame {
            public UInt32 randLow;
            public UInt32 randHigh;
            public UInt32 flopCount;
        }

        private UInt32 _shuffleRandSeedLow;
        private UInt32 _shuffleRandSeedHigh;
        private UInt32 _flopPockerCount;
        private UInt32 _gameTime;

        public UInt32 shuffleRandSeedLow {
            get { return _shuffleRandSeedLow; }
        }

        public UInt32 shuffleRandSeedHigh {
            get { return _shuffleRandSeedHigh; }
        }

        public UInt32 flopPockerCount {
            get { return _flopPockerCount; }
        }

        public UInt32 gameTime {
            get { return _gameTime; }
        }

        public virtual void OnInit() {
        }

        public virtual void OnRelease() {
        }

        /// <summary>
        /// Leaves the flop count untouched; only the seeds and the game time are zeroed.
        /// </summary>
        public virtual void Clear() {
            _shuffleRandSeedLow = 0;
            _shuffleRandSeedHigh = 0;
            _gameTime = 0;
        }

        public virtual void OnNewGameInit(ParamNewGame param) {
            _shuffleRandSeedLow = param.randLow;
            _shuffleRandSeedHigh = param.randHigh;

            _flopPockerCount = param.flopCount;
            // Only 1 or 3 are kept; any other value, such as 0 or 2, becomes 1. The same rule
            // applies to loaded headers.
            if (_flopPockerCount != 1 &&
                _flopPockerCount != 3) {
                _flopPockerCount = 1;
            }

            _gameTime = 0;
        }

        public virtual void InitWithFileHdr(AppSaverNode.FileHdr hdr) {
            _shuffleRandSeedLow = hdr.ShuffleRandSeedLow;
            _shuffleRandSeedHigh = hdr.ShuffleRandSeedHigh;

            _flopPockerCount = hdr.FlopPockerCount;
			if (_flopPockerCount != 1
				&& _flopPockerCount != 3) {
				_flopPockerCount = 1;
			}

			_gameTime = hdr.GameTime;
		}

		/// <summary>
		/// Adds one per call; the unit depends on how often callers invoke it.
		/// </summary>
		public void GameTimeAdd() {
			_gameTime++;
		}
	}
}
