/*
 * Linear congruential generator whose state starts at the seed set by SetRandSeed.
 */
using UnityEngine;

namespace Klondike
{
	public class PseudoRandom
	{
		private int _randSeed;
		private int randVar;

		public int randSeed {
			get {
				return _randSeed;
			}
		}

		public PseudoRandom ()
		{
		}

		public void OnInit()
		{
		}

		public void OnRelease()
		{
		}

		public void OnReset()
		{
		}

		public void SetRandSeed(int seed)
		{
			_randSeed = seed;
			randVar = seed;
		}

		public int GetRandValue()
		{
			// Returns bits 16–30 of the updated state, so results lie in 0..32767.
			return ((randVar = randVar * 214013 + 2531011) >> 16) & 0x7fff;
		}
	}
}
